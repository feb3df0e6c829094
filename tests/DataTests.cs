/*
 * Checks which preference values are written on a first start and read back on the next one, and
 * how the record table is kept. The first test keeps the prefs file path of one Session, changes
 * two values in it directly, then starts a second Session on the same file.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class DataTests
	{
		[Fact]
		public void FirstStartStoresTheDefaultsAndTheNextReadsThemBack()
		{
			string prefs;
			using (Session first = new Session())
			{
				prefs = first.prefs;
				first.Run("wait 0.1");
				Assert.Equal(70, PlayerPrefs.GetInt("musicVolume"));
				Assert.Equal(70, PlayerPrefs.GetInt("sfxVolume"));
				Assert.Equal("TPP", PlayerPrefs.GetString("cameraMode"));
				Assert.Equal("normal", PlayerPrefs.GetString("difficulty"));
				Assert.All(Enumerable.Range(0, 5), i => Assert.Equal(0, PlayerPrefs.GetInt("record" + i)));
				Assert.Equal(1, PlayerPrefs.GetInt("skin0"));
				Assert.Equal(0, PlayerPrefs.GetInt("skin1"));
			}
			// Opening the file directly writes two values between the sessions; the untouched
			// sfxVolume must keep its stored default of 70.
			PlayerPrefs.Open(prefs);
			PlayerPrefs.SetString("cameraMode", "static");
			PlayerPrefs.SetInt("musicVolume", 30);
			using (Session second = new Session(prefs: prefs))
			{
				second.Run("wait 0.1");
				Assert.Equal("static", MDdata.Instance.cameraMode);
				Assert.Equal(30, MDdata.Instance.musicVolume);
				Assert.Equal(70, MDdata.Instance.sfxVolume);
			}
		}

		[Fact]
		public void AddRecordKeepsTheFiveBestInOrderAndStoresThem()
		{
			using (Session s = new Session())
			{
				s.Run("wait 0.1");
				// Seven scores in mixed order leave the best five from 600 down to 200; 100 and 50
				// fall off the table.
				foreach (int score in new[] { 300, 100, 500, 200, 400, 600, 50 }) MDdata.Instance.addRecord(score);
				Assert.Equal(new[] { 600, 500, 400, 300, 200 }, Enumerable.Range(0, 5).Select(i => PlayerPrefs.GetInt("record" + i)));
			}
		}
	}
}
