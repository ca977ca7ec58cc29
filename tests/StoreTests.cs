/*
 * Tests the in-game store and the image download by driving scenes through the player and
 * engine-loop harness. Each store test starts ChooseLevel with a fresh prefs file and cleared
 * Purchaser statics, buys a product, steps the loop, then checks prefs, buy buttons, logged errors
 * and whether the Game scene may start for a chosen airport. The download test serves a generated
 * PNG from a local listener, checks the sprite's size, then stops the listener and expects no
 * sprite and no errors.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using UnityPlayer;
using Xunit;

public class StoreTests
{
	// A fresh launch: prefs in a temp file, and Purchaser's static store references (kept per process) cleared.
	static Purchaser StartChooseLevel()
	{
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "storetests-" + Guid.NewGuid() + ".txt");
		// Without this, a test would reuse the store set up by an earlier test.
		foreach (var name in new[] { "m_StoreController", "m_StoreExtensionProvider" })
			typeof(Purchaser).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Player.Start("ChooseLevel");
		EngineLoop.Step();
		return GameObject.Find("Purchaser").GetComponent<Purchaser>();
	}

	[Fact]
	public void UnpaidPurchaseLeavesTheAirportLocked()
	{
		var purchaser = StartChooseLevel();
		// No purchase was approved, so the store reports a failure, captured from the session
		// output.
		string output = Session.Output(() => { Player.Execute("call Purchaser Buy_toronto_island"); EngineLoop.Step(); });
		Assert.Contains("OnPurchaseFailed: FAIL. Product: 'toronto_island'", output);
		Assert.Equal(0, PlayerPrefs.GetInt("playerOwns_TorontoIsland"));
		Assert.True(purchaser.TorontoIsland_buy.activeSelf);
		Assert.Empty(EngineLoop.errors);
		// GameManager.airport is shared static state, so it is set back to KingstonJamaica right
		// after the scene request.
		GameManager.airport = Airport.TorontoIsland;
		Player.Execute("scene Game");
		GameManager.airport = Airport.KingstonJamaica;
		Assert.Equal("ChooseLevel", EngineLoop.sceneName);
		Assert.True(EngineLoop.quitRequested);
	}

	[Fact]
	public void ApprovedPurchaseIsRecordedAndHidesItsBuyButton()
	{
		var purchaser = StartChooseLevel();
		// Only the next purchase succeeds, so the Boston buy below is the one approved.
		StandInStore.ApproveNextPurchase();
		Player.Execute("call Purchaser Buy_boston");
		EngineLoop.Step();
		Assert.Equal(1, PlayerPrefs.GetInt("playerOwns_Boston"));
		Assert.False(purchaser.Boston_buy.activeSelf);
		// LaGuardia stays locked, so the approval unlocked only the bought product.
		Assert.True(purchaser.LaGuardia_buy.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("playerOwns_LaGuardia"));
		Assert.Empty(EngineLoop.errors);
		GameManager.airport = Airport.Boston;
		Assert.True(Player.MayStart("Game"));
		GameManager.airport = Airport.LaGuardia;
		Assert.False(Player.MayStart("Game"));
		GameManager.airport = Airport.KingstonJamaica;
	}

	[Fact]
	public void DownloadedImageGivesTheSpriteItsSize()
	{
		byte[] png = Png(5, 3);
		// Port 0 lets the system pick a free port, read back from LocalEndpoint below.
		var server = new TcpListener(IPAddress.Loopback, 0);
		server.Start();
		Task serve = Task.Run(() =>
		{
			using var client = server.AcceptTcpClient();
			var stream = client.GetStream();
			var request = new StringBuilder();
			var buffer = new byte[1024];
			while (!request.ToString().Contains("\r\n\r\n")) request.Append(Encoding.ASCII.GetString(buffer, 0, stream.Read(buffer, 0, buffer.Length)));
			Task.Delay(300).Wait(); // a server slower than the frames, which take no real time
			var head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: image/png\r\nContent-Length: " + png.Length + "\r\nConnection: close\r\n\r\n");
			stream.Write(head);
			stream.Write(png);
		});
		try
		{
			PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "storetests-" + Guid.NewGuid() + ".txt");
			// The image screen, its download pointed at this server, run for some seconds as the player's wait does.
			Image Download(float seconds)
			{
				Player.Start("NewProductImage");
				var script = GameObject.Find("NewProductImage").GetComponent<DownloadNewProductImage>();
				typeof(DownloadNewProductImage).GetField("url", BindingFlags.NonPublic | BindingFlags.Instance)
					.SetValue(script, "http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port + "/newGameImage.png");
				var shown = script.GetComponent<Image>();
				EngineLoop.Run(seconds);
				return shown;
			}
			var image = Download(10);
			// Waiting on the server task also surfaces any exception thrown on its thread.
			Assert.True(serve.Wait(5000));
			Assert.NotNull(image.sprite);
			Assert.Equal(5f, image.sprite.rect.width);
			Assert.Equal(3f, image.sprite.rect.height);
			Assert.Empty(EngineLoop.errors);

			server.Stop(); // nothing answers now
			Assert.Null(Download(10).sprite);
			Assert.Empty(EngineLoop.errors);
		}
		finally { server.Stop(); }
	}

	// A width x height grey PNG: signature, IHDR, IDAT (zlib of the filtered rows), IEND.
	static byte[] Png(int width, int height)
	{
		// Each row is a filter byte of 0 (no filter) followed by width samples; for 5 by 3 that is
		// 18 bytes, with 0 at indices 0, 6 and 12 and 128 elsewhere.
		var raw = new byte[height * (1 + width)];
		for (int i = 0; i < raw.Length; i++) raw[i] = (byte)(i % (1 + width) == 0 ? 0 : 128);
		var zlib = new MemoryStream();
		// leaveOpen keeps the MemoryStream usable, and disposing the ZLibStream flushes it before
		// ToArray.
		using (var z = new ZLibStream(zlib, CompressionLevel.Optimal, true)) z.Write(raw);
		var ihdr = new byte[13];
		BigEndian(ihdr, 0, width);
		BigEndian(ihdr, 4, height);
		// Bit depth 8; the remaining bytes stay zero, meaning greyscale, default compression and
		// filter, and no interlacing.
		ihdr[8] = 8;
		var png = new MemoryStream();
		png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
		Chunk(png, "IHDR", ihdr);
		Chunk(png, "IDAT", zlib.ToArray());
		Chunk(png, "IEND", new byte[0]);
		return png.ToArray();
	}

	static void Chunk(Stream s, string type, byte[] data)
	{
		// Four bytes of length, four of type, the data, then a four-byte CRC.
		var b = new byte[12 + data.Length];
		BigEndian(b, 0, data.Length);
		Encoding.ASCII.GetBytes(type).CopyTo(b, 4);
		data.CopyTo(b, 8);
		uint crc = 0xFFFFFFFF;
		// The CRC covers the type and data but not the length, using the bitwise CRC-32 with its
		// final inversion.
		for (int i = 4; i < 8 + data.Length; i++)
		{
			crc ^= b[i];
			for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
		}
		BigEndian(b, 8 + data.Length, (int)~crc);
		s.Write(b);
	}

	static void BigEndian(byte[] b, int at, int v)
	{
		// Most significant byte first; for example, 5 becomes 00 00 00 05.
		b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v;
	}
}
