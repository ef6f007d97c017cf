/*
 * Checks the main wall script through the Fresh base, whose Started gives a started scene
 * (optionally from a weight string) and whose Frame and Frames advance it. The tests cover the
 * initial layout and signs, the weighted type table, the rules for pairing wall types, adding rows
 * on touch, and replacing a wall that reaches the scene master's trigger.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WallTests : Fresh
{
    [Fact]
    public void StartLaysTheLevelSignsAndHighScore()
    {
        PlayerPrefs.SetInt("Player High Score", 24);
        PlayerPrefs.SetInt("Player Coins", 3);
        var s = Started();
        var m = s.main;

        Assert.Equal(4, m.counter);
        Assert.Equal(9, m.onScreenWallPart.Count);
        Assert.Equal("midwall", m.onScreenWallPart[0].name);
        // Walls after the mid wall come two per row, so every other one gives one per row; rows
        // sit 0, 4, 8 and 12 above the base height 7.642756.
        Assert.Equal(new[] { 0.0, 4, 8, 12 }, m.onScreenWallPart.Skip(1).Where((w, i) => i % 2 == 0).Select(w => System.Math.Round(w.transform.position.y - 7.642756, 3)));
        Assert.All(m.onScreenWallPart, w => Assert.True(w.activeSelf && w.tag == "wall"));
        var signs = m.movingObjects.Where(g => g.GetComponent<TextMesh>() != null).ToList();
        Assert.Equal(m.signVals.Select(v => "- " + v + "m -"), signs.Select(g => g.GetComponent<TextMesh>().text));
        // Each sign's height is five times its value.
        Assert.Equal(m.signVals.Select(v => v * 5f), signs.Select(g => g.transform.position.y));
        Assert.True(m.highScoreIndicator.activeSelf);
        Assert.Equal(125, m.highScoreIndicator.transform.position.y);
        Assert.Equal(3, s.wallet.coins);
        Assert.Equal("penguin_Standard", UnityEngine.Analytics.Analytics.events.Single(e => e.name == "characterSelected").values["character"]);
        Assert.Equal(1, s.ads.cacheRequests);
        Assert.False(globalsHolder.cbVideoIsCached);
    }

    [Fact]
    public void BuildProbTableRepeatsEachTypeByItsWeightAndLeavesOutTheSpeed()
    {
        // Position in the string is the type and the value its weight: type 0 weight 3, type 2
        // weight 2, type 7 weight 1 gives 0,0,0,2,2,7; the final 9 is not a type.
        var s = Started("3,0,2,0,0,0,0,1,9");
        Assert.Equal(new[] { 0, 0, 0, 2, 2, 7 }, s.main.BuildProbTable(0));
    }

    [Fact]
    public void PastTheTablesLastLineTheRunKeepsItsWeightsAndAddsRows()
    {
        var s = Started();
        Assert.Equal(new[] { 0, 0, 1, 1, 2, 2, 3, 4, 5, 6, 7 }, s.main.BuildProbTable(120));
        s.main.counter = 401;
        Input.touchCount = 1;
        // With a touch held, each of the five frames adds one row, so the counter goes from 401 to
        // 405.
        Frames(s, 5);
        Assert.Equal(405, s.main.counter);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(5)]
    [InlineData(7)]
    public void AnEqualPairOfTheseTypesLosesOneSideToZero(int type)
    {
        var s = Started();
        // A one-type table makes both sides draw the same type, and the pair must come back as 0
        // and that type.
        s.main.currProbTable = new() { type };
        for (int i = 0; i < 20; i++)
            Assert.Equal(new[] { 0, type }, s.main.GetValidWallPair().OrderBy(t => t));
    }

    [Fact]
    public void TypeThreeGoesOnlyWithOneTwoSixOrSevenAndASixMakesBothSix()
    {
        var s = Started();
        s.main.currProbTable = new() { 0, 4 };
        // The draws are random, so thirty of them are taken to see the 0,4 pair at least once.
        Assert.Contains(new[] { 0, 4 }, Enumerable.Range(0, 30).Select(_ => s.main.GetValidWallPair()).ToList());
        s.main.currProbTable = new() { 3 };
        for (int i = 0; i < 40; i++)
        {
            var pair = s.main.GetValidWallPair();
            // The partner of a 3 is the pair's sum minus 3, which must be 1, 2 or 7.
            Assert.True(pair.SequenceEqual(new[] { 6, 6 }) || pair.Contains(3) && new[] { 1, 2, 7 }.Contains(pair.Sum() - 3), string.Join(",", pair));
        }
        s.main.currProbTable = new() { 4, 6 };
        for (int i = 0; i < 20; i++)
            Assert.Contains(string.Join(",", s.main.GetValidWallPair()), new[] { "4,4", "6,6" });
    }

    [Fact]
    public void ATouchAddsARowFourAboveTheHighestUntilTheScreenIsFull()
    {
        var s = Started();
        var m = s.main;
        // A frame without a touch adds no row.
        s.Frame();
        Assert.Equal(9, m.onScreenWallPart.Count);

        Input.touchCount = 1;
        s.Frame();
        Assert.Equal(11, m.onScreenWallPart.Count);
        Assert.Equal(5, m.counter);
        // The highest row was at 12 + 7.642756 = 19.642756, so the new row lands 4 higher at
        // 23.642756.
        Assert.All(m.onScreenWallPart.Skip(9), w => Assert.Equal(23.642756f, w.transform.position.y, 3));
        for (int i = 0; i < 10; i++) s.Frame();
        Assert.Equal(16, m.optimalOnscreenWallCount);
        // Seventeen parts are the mid wall plus eight rows of two.
        Assert.Equal(17, m.onScreenWallPart.Count);
    }

    [Fact]
    public void AWallAtSceneMastersTriggerIsRemovedDestroyedAndReplaced()
    {
        var s = Started();
        var mid = s.main.onScreenWallPart[0];

        PenguinScene.Touch(s.sceneMaster, mid);
        s.Frame();

        // Unity's == reports a destroyed object as null.
        Assert.True(mid == null);
        Assert.DoesNotContain(mid, s.main.onScreenWallPart);
        // Losing the mid wall and gaining one row of two turns 9 parts into 10.
        Assert.Equal(10, s.main.onScreenWallPart.Count);
        Assert.Equal(5, s.main.counter);
    }
}
