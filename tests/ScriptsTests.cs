using System;
using System.IO;
using System.Reflection;
using System.Text.Json.Nodes;
using EntityModel.Models;
using Firebase;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The scripts share static state: the screen, SpotsDistanceController.OnOpen, the connection flag and the database.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptsTests
{
    static JsonNode Stored(string list, string userId)
    {
        return JsonNode.Parse(File.ReadAllText("ar-showcase-db.example.json"))[list][userId];
    }

    // The install scene's settings panel, its spots at the origin.
    static SpotsDistanceController Wired()
    {
        // Each call makes new transforms, all at the origin, and a fresh widget for every
        // InputField, so no test sees another test's positions or texts.
        var spots = new SpotsDistanceController { distance = new Text(), north = new GameObject("north").transform, east = new GameObject("east").transform, south = new GameObject("south").transform, west = new GameObject("west").transform, origin = new GameObject("origin").transform };
        foreach (FieldInfo field in typeof(SpotsDistanceController).GetFields())
        {
            if (field.FieldType == typeof(InputField)) field.SetValue(spots, new InputField());
        }
        return spots;
    }

    [Fact]
    public void WriteNewInstallationStoresTheUserUnderInstallations()
    {
        FirebaseScript.InitializeFirebase();
        var user = new UserData("d1", "Android", "yes", "poster", 3, "t1");
        // The clock is read in seconds on both sides of the write; the 0.01 s slack below covers
        // the millisecond rounding.
        double before = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 1000.0;
        FirebaseScript.writeNewInstallation(user);
        double after = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 1000.0;

        // The id is a run of digits, a hyphen, then a lowercase GUID in its hyphenated form.
        Assert.Matches(@"^\d+-[0-9a-f]{8}(-[0-9a-f]{4}){3}-[0-9a-f]{12}$", user.userId);
        // The time text is read as UTC and must lie at most five seconds before now.
        Assert.InRange((DateTime.UtcNow - DateTime.ParseExact(user.dateTime, "yyyy/MM/dd HH:mm:ss", null)).TotalSeconds, 0, 5);
        Assert.InRange(user.timeStamp, before - 0.01, after + 0.01);
        JsonNode stored = Stored("installations", user.userId);
        // The stored copy must hold the time and timestamp the call set on the object, and the
        // constructor's six values under the field names shown.
        Assert.Equal(user.dateTime, (string)stored["dateTime"]);
        Assert.Equal(user.timeStamp, (double)stored["timeStamp"]);
        Assert.Equal(("d1", "Android", "yes", "poster", 3, "t1"), ((string)stored["deviceId"], (string)stored["plateform"], (string)stored["instalation"], (string)stored["triggerName"], (int)stored["count"], (string)stored["trackerid"]));
    }

    [Fact]
    public void WriteNewViewsInitializesFirebaseFirstThenStoresTheView()
    {
        // With no URL, the write goes through initialization first: this first view is not stored
        // and gets no id, but the URL is set afterwards.
        FirebaseApp.DefaultInstance.Options.DatabaseUrl = null;
        var first = new UserData { deviceId = "d2", triggerName = "poster", count = 1 };
        FirebaseScript.writeNewViews(first);
        Assert.Null(first.userId);
        Assert.Equal("https://ar-showcase-db.example/", FirebaseApp.DefaultInstance.Options.DatabaseUrl);

        // The first connection check with a URL set comes before the connected callback has run.
        var second = new UserData { deviceId = "d2", triggerName = "poster", count = 2 };
        FirebaseScript.writeNewViews(second);
        // The second view is stored under its own id with its count of 2.
        Assert.Equal(2, (int)Stored("views", second.userId)["count"]);
    }

    [Fact]
    public void RotateTurnsTheDigModelAboutUp()
    {
        var model = new GameObject("model") { tag = "dig" };
        var reset = new ResetScene();
        // With a frame of 0.5 s, RotateLeft adds 50 degrees about y, which is 100 degrees per
        // second, and RotateRight takes the same 50 off again.
        Time.deltaTime = 0.5f;
        reset.RotateLeft();
        Assert.Equal((0f, 50f, 0f), (model.transform.eulerAngles.x, model.transform.eulerAngles.y, model.transform.eulerAngles.z));
        reset.RotateRight();
        Assert.Equal(0f, model.transform.eulerAngles.y);
    }

    [Fact]
    public void SettingsShowTheVersionAndBuildCodeInPortrait()
    {
        // Starting from AutoRotation shows that Awake or Start set Portrait.
        Screen.orientation = ScreenOrientation.AutoRotation;
        var settings = new SettingsController { AppVersion = new Text(), buildCode = 42 };
        settings.SendMessage("Awake");
        settings.SendMessage("Start");
        Assert.Equal("Release 1.0 (42)", settings.AppVersion.text);
        Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
    }

    [Theory]
    [InlineData("ValueChangedRedX", 0, 0)]
    [InlineData("ValueChangedRedY", 0, 1)]
    [InlineData("ValueChangedRedZ", 0, 2)]
    [InlineData("ValueChangedGreenX", 1, 0)]
    [InlineData("ValueChangedGreenY", 1, 1)]
    [InlineData("ValueChangedGreenZ", 1, 2)]
    [InlineData("ValueChangedBlueX", 2, 0)]
    [InlineData("ValueChangedBlueY", 2, 1)]
    [InlineData("ValueChangedBlueZ", 2, 2)]
    [InlineData("ValueChangedYellowX", 3, 0)]
    [InlineData("ValueChangedYellowY", 3, 1)]
    [InlineData("ValueChangedYellowZ", 3, 2)]
    [InlineData("OriginX", 4, 0)]
    [InlineData("OriginY", 4, 1)]
    [InlineData("OriginZ", 4, 2)]
    public void EachHandlerSetsItsOwnSpotsOwnAxis(string handler, int spot, int axis)
    {
        // A distance of 2 must move only the named spot on the named axis, by 0.606 and negated on
        // x, while every other coordinate of all five spots stays at 0.
        SpotsDistanceController spots = Wired();
        spots.distance.text = "2";
        spots.SendMessage(handler);
        Transform[] all = { spots.north, spots.east, spots.south, spots.west, spots.origin };
        for (int s = 0; s < all.Length; s++)
        {
            float[] position = { all[s].localPosition.x, all[s].localPosition.y, all[s].localPosition.z };
            for (int a = 0; a < 3; a++)
            {
                Assert.Equal(s == spot && a == axis ? (a == 0 ? -0.606f : 0.606f) : 0f, position[a], 4);
            }
        }
    }

    [Fact]
    public void AnUnparsedDistanceGivesZeroAndTheOriginHandlersSkipAMissingOrigin()
    {
        SpotsDistanceController spots = Wired();
        spots.north.localPosition = new Vector3(1, 1, 1);
        // Text that does not parse sets the axis to 0 instead of leaving it at 1.
        spots.distance.text = "abc";
        spots.SendMessage("ValueChangedRedY");
        Assert.Equal(0f, spots.north.localPosition.y);

        // With no origin, the origin handlers must neither throw nor move anything, and north's x
        // staying at 1 shows both.
        spots.origin = null;
        spots.distance.text = "2";
        foreach (string handler in new[] { "OriginX", "OriginY", "OriginZ" })
        {
            spots.SendMessage(handler);
        }
        Assert.Equal(1f, spots.north.localPosition.x);
    }

    [Fact]
    public void OpeningTheSettingsFillsThePanelOnce()
    {
        SpotsDistanceController spots = Wired();
        // North's x of -0.606 must read 2.0 and its z of 0.909 must read 3.0 once the panel fills.
        spots.north.localPosition = new Vector3(-0.606f, 0.303f, 0.909f);
        spots.east.localPosition = new Vector3(0.0151f, 1.212f, 0);
        spots.south.localPosition = new Vector3(0.303f, 0, 1.515f);
        spots.west.localPosition = new Vector3(-1.818f, 2.121f, 0);
        spots.origin.localPosition = new Vector3(-0.0151f, 0, 2.424f);
        // Opening the settings raises the shared open flag; the next Update fills the fifteen
        // fields and lowers the flag again, which the last assertion checks.
        new SettingOpend().Settingopend();
        spots.SendMessage("Update");

        Assert.Equal(
            new[] { "2.0", "1.0", "3.0", "0.0", "4.0", "0.0", "-1.0", "0.0", "5.0", "6.0", "7.0", "0.0", "-0.0", "0.0", "8.0" },
            new[] { spots.NorthPosx.text, spots.NorthPosy.text, spots.NorthPosz.text, spots.EasthPosx.text, spots.EasthPosy.text, spots.EasthPosz.text, spots.southPosx.text, spots.southPosy.text, spots.southPosz.text, spots.westPosx.text, spots.westPosy.text, spots.westPosz.text, spots.originx.text, spots.originy.text, spots.originz.text });
        Assert.False(SpotsDistanceController.OnOpen);
    }

    [Fact]
    public void SwitchSceneLoadsTheGroundPlaneInPortraitThenAllowsRotation()
    {
        Screen.orientation = ScreenOrientation.AutoRotation;
        // Clearing the request lets the later check show that Start itself asked for the scene.
        SceneManager.requestedScene = null;
        var switchScene = new SwitchScene();
        switchScene.SendMessage("Awake");
        Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
        switchScene.SendMessage("Start");
        Assert.Equal("3-GroundPlane", SceneManager.requestedScene);
        Assert.Equal(ScreenOrientation.AutoRotation, Screen.orientation);
        switchScene.SendMessage("Update");
        Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
        switchScene.SendMessage("OnDisable");
        Assert.Equal(ScreenOrientation.AutoRotation, Screen.orientation);
    }

    [Fact]
    public void UnixTimestampCountsSecondsSince1970FromUtcAndLocalTimes()
    {
        // This UTC instant is exactly one billion seconds after the epoch.
        var instant = new DateTime(2001, 9, 9, 1, 46, 40, DateTimeKind.Utc);
        Assert.Equal(1000000000d, DateHelper.DateTimeToUnixTimestamp(instant));
        string zone = Environment.GetEnvironmentVariable("TZ");
        try
        {
            // A local time away from UTC, so that one read as UTC is caught.
            Environment.SetEnvironmentVariable("TZ", "Asia/Kolkata");
            // Cached zone data is cleared so that the new TZ takes effect, and the finally block
            // restores it so later tests keep their own zone.
            TimeZoneInfo.ClearCachedData();
            // ToLocalTime gives a Local-kind time, which DateHelper converts back to UTC, so the
            // count is the same.
            Assert.Equal(1000000000d, DateHelper.DateTimeToUnixTimestamp(instant.ToLocalTime()));
        }
        finally
        {
            Environment.SetEnvironmentVariable("TZ", zone);
            TimeZoneInfo.ClearCachedData();
        }
    }
}
