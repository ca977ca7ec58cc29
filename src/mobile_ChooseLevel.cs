/*
 * Adapts the level-selection screen for mobile builds by moving and resizing its named child UI
 * elements. When the full mobile version is set, it also hides the purchase-related elements.
 * Start reads two static flags on GameManager and may run both passes, always in the same order:
 * the mobile layout first, then the hiding pass. Both passes look up children by exact name under
 * this object's RectTransform. If a listed child is renamed or removed in the scene, Find returns
 * null and the GetComponent call on it throws.
 */
using UnityEngine;

public class mobile_ChooseLevel : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        // The mobile layout must run before hidePurchaseComponents because both write
        // anchoredPosition on the same buy buttons, pleaseWait and RestorePurchasesButton. The
        // later write wins, so reversing the order would bring the hidden items back on screen.
        if (GameManager.forMobile)
        {
            setMobilePositions();
        }

        // This check does not depend on forMobile, so purchase items are hidden even when the
        // mobile layout was skipped.
        if (GameManager.fullMobileVersion)
        {
            hidePurchaseComponents();
        }

    }

    /// <summary>
    /// Places every level thumbnail, label, buy button and navigation button at fixed
    /// anchoredPosition and localScale values. Nothing is computed from the screen size, so the
    /// final layout depends on the anchors set on each child in the scene.
    /// </summary>
    public void setMobilePositions()
    {
        // Find looks up each child by name below this transform, and the child is fetched again
        // for every assignment rather than cached.
        RectTransform pRect = GetComponent<RectTransform>();

        pRect.Find("header").GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -69);
        pRect.Find("header").GetComponent<RectTransform>().localScale = new Vector2(1.456568f, 1.456568f);

        pRect.Find("pleaseWait").GetComponent<RectTransform>().anchoredPosition = new Vector2(-3, 283);
        pRect.Find("pleaseWait").GetComponent<RectTransform>().localScale = new Vector2(1.616569f, 1.616569f);

        // The eight level thumbnails form a four-by-two grid: columns at x -500, -168, 166 and
        // 500, rows at y 157 and -125, all at the same 0.3159 scale.
        pRect.Find("KingstonJamaica").GetComponent<RectTransform>().anchoredPosition = new Vector2(-500, 157);
        pRect.Find("KingstonJamaica").GetComponent<RectTransform>().localScale = new Vector2(0.3159f, 0.3159f);

        pRect.Find("TorontoIsland").GetComponent<RectTransform>().anchoredPosition = new Vector2(-168, 157);
        pRect.Find("TorontoIsland").GetComponent<RectTransform>().localScale = new Vector2(0.3159f, 0.3159f);

        pRect.Find("Castlegar").GetComponent<RectTransform>().anchoredPosition = new Vector2(166f, 157);
        pRect.Find("Castlegar").GetComponent<RectTransform>().localScale = new Vector2(0.3159f, 0.3159f);

        pRect.Find("Boston").GetComponent<RectTransform>().anchoredPosition = new Vector2(500f, 157);
        pRect.Find("Boston").GetComponent<RectTransform>().localScale = new Vector2(0.3159f, 0.3159f);

        pRect.Find("RockyMountain").GetComponent<RectTransform>().anchoredPosition = new Vector2(-500, -125);
        pRect.Find("RockyMountain").GetComponent<RectTransform>().localScale = new Vector2(0.3159f, 0.3159f);

        pRect.Find("LaGuardia").GetComponent<RectTransform>().anchoredPosition = new Vector2(-168, -125);
        pRect.Find("LaGuardia").GetComponent<RectTransform>().localScale = new Vector2(0.3159f, 0.3159f);

        pRect.Find("Vancouver").GetComponent<RectTransform>().anchoredPosition = new Vector2(166f, -125);
        pRect.Find("Vancouver").GetComponent<RectTransform>().localScale = new Vector2(0.3159f, 0.3159f);

        pRect.Find("LosAngeles").GetComponent<RectTransform>().anchoredPosition = new Vector2(500, -125);
        pRect.Find("LosAngeles").GetComponent<RectTransform>().localScale = new Vector2(0.3159f, 0.3159f);

        // Each label sits in its thumbnail's column, below it. The top row's labels at y 30 are
        // 127 units under thumbnails at 157, and the bottom row's at -254 are 129 units under
        // thumbnails at -125.
        pRect.Find("kj_text").GetComponent<RectTransform>().anchoredPosition = new Vector2(-497f, 30);
        pRect.Find("kj_text").GetComponent<RectTransform>().localScale = new Vector2(1.416569f, 1.416569f);

        pRect.Find("to_text").GetComponent<RectTransform>().anchoredPosition = new Vector2(-172f, 30);
        pRect.Find("to_text").GetComponent<RectTransform>().localScale = new Vector2(1.416569f, 1.416569f);

        pRect.Find("cg_text").GetComponent<RectTransform>().anchoredPosition = new Vector2(165f, 30);
        pRect.Find("cg_text").GetComponent<RectTransform>().localScale = new Vector2(1.416569f, 1.416569f);

        pRect.Find("bo_text").GetComponent<RectTransform>().anchoredPosition = new Vector2(497f, 30);
        pRect.Find("bo_text").GetComponent<RectTransform>().localScale = new Vector2(1.416569f, 1.416569f);


        pRect.Find("rm_text").GetComponent<RectTransform>().anchoredPosition = new Vector2(-497f, -254f);
        pRect.Find("rm_text").GetComponent<RectTransform>().localScale = new Vector2(1.416569f, 1.416569f);

        pRect.Find("lg_text").GetComponent<RectTransform>().anchoredPosition = new Vector2(-172f, -254f);
        pRect.Find("lg_text").GetComponent<RectTransform>().localScale = new Vector2(1.416569f, 1.416569f);

        pRect.Find("vancouver_text").GetComponent<RectTransform>().anchoredPosition = new Vector2(165f, -254);
        pRect.Find("vancouver_text").GetComponent<RectTransform>().localScale = new Vector2(1.416569f, 1.416569f);

        pRect.Find("LosAngeles_text").GetComponent<RectTransform>().anchoredPosition = new Vector2(497f, -254);
        pRect.Find("LosAngeles_text").GetComponent<RectTransform>().localScale = new Vector2(1.416569f, 1.416569f);

        // Buy buttons sit just over their thumbnails, for example Castlegar_buy at (169, 145)
        // against Castlegar at (166, 157). KingstonJamaica has no buy button in this list.
        pRect.Find("TorontoIsland_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(-168f, 153);
        pRect.Find("TorontoIsland_buy").GetComponent<RectTransform>().localScale = new Vector2(0.45f, 0.45f);

        pRect.Find("Castlegar_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(169f, 145f);
        pRect.Find("Castlegar_buy").GetComponent<RectTransform>().localScale = new Vector2(0.45f, 0.45f);

        pRect.Find("Boston_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(503f, 145);
        pRect.Find("Boston_buy").GetComponent<RectTransform>().localScale = new Vector2(0.45f, 0.45f);

        pRect.Find("RockyMountain_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(-495f, -130f);
        pRect.Find("RockyMountain_buy").GetComponent<RectTransform>().localScale = new Vector2(0.45f, 0.45f);

        pRect.Find("LaGuardia_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(-168f, -130f);
        pRect.Find("LaGuardia_buy").GetComponent<RectTransform>().localScale = new Vector2(0.45f, 0.45f);

        pRect.Find("Vancouver_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(169f, -130f);
        pRect.Find("Vancouver_buy").GetComponent<RectTransform>().localScale = new Vector2(0.45f, 0.45f);

        pRect.Find("LosAngeles_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(503f, -130f);
        pRect.Find("LosAngeles_buy").GetComponent<RectTransform>().localScale = new Vector2(0.45f, 0.45f);

        // Back and RestorePurchasesButton share y 47, and a later hidePurchaseComponents call
        // moves the restore button away again.
        pRect.Find("Back").GetComponent<RectTransform>().anchoredPosition = new Vector2(-129f, 47f);
        pRect.Find("Back").GetComponent<RectTransform>().localScale = new Vector2(0.9f, 0.9f);

        pRect.Find("RestorePurchasesButton").GetComponent<RectTransform>().anchoredPosition = new Vector2(-500, 47);
        pRect.Find("RestorePurchasesButton").GetComponent<RectTransform>().localScale = new Vector2(0.9f, 0.9f);

        // Only the panel's scale changes; its position is left as set in the scene.
        pRect.Find("Panel").GetComponent<RectTransform>().localScale = new Vector2(2f, 2f);

    }

    /// <summary>
    /// Hides purchase elements by moving them to y -1000, far below the lowest row the layout uses
    /// (-254), instead of deactivating them, so they stay active in the hierarchy. Being public, it
    /// can also be called after Start, and nothing here moves the items back.
    /// </summary>
    public void hidePurchaseComponents()
    {
        Debug.Log("hidePurchaseComponents(), fullMobileVersion = " + GameManager.fullMobileVersion);

        RectTransform pRect = GetComponent<RectTransform>();

        // Only anchoredPosition changes here; the scales set by setMobilePositions stay as they
        // were.
        pRect.Find("pleaseWait").GetComponent<RectTransform>().anchoredPosition = new Vector2(-3, -1000);

        pRect.Find("TorontoIsland_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(-415f, -1000);
        pRect.Find("Castlegar_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(415f, -1000);
        pRect.Find("Boston_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(415f, -1000);

        pRect.Find("RockyMountain_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(-415f, -1000);
        pRect.Find("LaGuardia_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(-415f, -1000);
        pRect.Find("Vancouver_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(415f, -1000);
        pRect.Find("LosAngeles_buy").GetComponent<RectTransform>().anchoredPosition = new Vector2(415f, -1000);

        pRect.Find("RestorePurchasesButton").GetComponent<RectTransform>().anchoredPosition = new Vector2(-599, -1000);


    }


}
