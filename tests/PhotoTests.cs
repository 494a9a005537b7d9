/*
 * Writes a small bitmap with a known 3x3 block pattern, feeds it to the photo mode through the
 * host's gallery commands, and checks its size, zoom and that each cut piece carries its block's
 * colour. The test also walks the failure paths: escaping out, cancelling the gallery and picking
 * a file that does not exist.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class PhotoTests
{
	static readonly string[] Blocks = { "ff0000", "00ff00", "0000ff", "ffff00", "00ffff", "ff00ff", "800000", "008000", "000080" };

	/// <summary>A 60 x 30 BMP (rows of 180 bytes, no padding): black sides and, in the middle 30 x 30, nine 10 px blocks of known colours.</summary>
	static string Picture()
	{
		const int w = 60, h = 30;
		string path = Path.Combine(Path.GetTempPath(), "picture-" + Guid.NewGuid() + ".bmp");
		using var bmp = new BinaryWriter(File.Create(path));
		bmp.Write(new[] { (byte)'B', (byte)'M' });
		// File size, reserved, pixel data offset 54 (14-byte file header plus 40-byte info
		// header), info header size, width and height; a positive height means the rows are stored
		// bottom-up.
		foreach (int value in new[] { 54 + w * h * 3, 0, 54, 40, w, h }) bmp.Write(value);
		bmp.Write((short)1);
		bmp.Write((short)24);
		// Compression, image size, resolutions and palette counts are all left zero.
		bmp.Write(new byte[24]);
		// Rows are written from y = 29 down to 0, so y counts from the top of the picture.
		for (int y = h - 1; y >= 0; y--)
		{
			for (int x = 0; x < w; x++)
			{
				// Columns 15 to 44 hold the blocks; for example, x = 37, y = 14 gives Blocks[1 * 3
				// + 2] = Blocks[5].
				string hex = x < 15 || x >= 45 ? "000000" : Blocks[y / 10 * 3 + (x - 15) / 10];
				// Each pixel is stored as blue, green, red.
				bmp.Write(new[] { Convert.ToByte(hex.Substring(4, 2), 16), Convert.ToByte(hex.Substring(2, 2), 16), Convert.ToByte(hex.Substring(0, 2), 16) });
			}
		}
		return path;
	}

	[Fact]
	public void APickedPhotoIsFramedZoomedCroppedAndPlayedAsTheBoardsPieces()
	{
		string picture = Picture();
		using var game = new HostProcess();
		game.Do("wait 2", "press StartGameUI NextUI 0", "wait 1", "press ShoseGameUI OnPhotoBtnClick", "wait 0.1");
		Assert.Contains("MoneyText \"500\"", game.Do("show"));
		game.Do("press ChooseFieldSizeUI OnSizeBtnClick 1", "escape", "wait 0.6", "escape", "wait 2");
		Assert.Contains("label \"StartGameUI\"", game.Do("show"));
		Assert.Contains("Close <Classic/closeButton1>", game.Do("press StartGameUI NextUI 1", "wait 1", "show"));
		game.Do("press PauseUI EscapeButton", "wait 1");
		game.Do("press StartGameUI NextUI 0", "wait 1", "press ShoseGameUI OnPhotoBtnClick", "wait 0.1");

		game.Do("press ChooseFieldSizeUI OnSizeBtnClick 0");
		Assert.Contains("Gallery open", game.Do("press ImagePrevewUI OpenGallery"));
		game.Do("cancel");
		Assert.Contains("scene ChooseFieldSize", game.Do("wait 0.1", "show"));
		game.Do("press ImagePrevewUI OpenGallery", "pick " + picture + ".missing");
		Assert.Contains("Sprite loading error", game.Do("wait 0.1"));
		Assert.DoesNotContain("Photo size", game.Do("show"));

		string chosen = game.Do("press EditPhotoUI ChoosePhoto", "pick " + picture, "wait 0.2");
		Assert.Single(Regex.Matches(chosen, "chosen"));
		Assert.DoesNotContain("scene EditPhoto", chosen);
		Assert.Contains("Photo size 1200x600", game.Do("show"));
		// Zoom steps of -10 and 200 leave the size at 1200x600, which is 20 times the 60 x 30
		// source. A step of 20 scales it by 1.4 to 1680x840, and picking the photo again resets
		// it.
		game.Do("pinch -10", "pinch 200");
		Assert.Contains("Photo size 1200x600", game.Do("show"));
		game.Do("pinch 20");
		Assert.Contains("Photo size 1680x840", game.Do("show"));
		game.Do("press EditPhotoUI ChoosePhoto", "pick " + picture, "wait 0.2");
		Assert.Contains("Photo size 1200x600", game.Do("show"));

		game.Do("press EditPhotoUI ProcessPhoto", "wait 2");
		var tiles = Regex.Matches(game.Do("show"), @" (\d)#(\w{6})");
		Assert.Equal(8, tiles.Count);
		// Eight pieces remain on a 3x3 board, and piece number N must carry the colour of Blocks[N
		// - 1].
		Assert.All(tiles, tile => Assert.Equal(Blocks[int.Parse(tile.Groups[1].Value) - 1], tile.Groups[2].Value));
	}
}
