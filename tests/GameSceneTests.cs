/*
 * Drives GameScene components through built objects and stepped time, then reads back their state:
 * a sprite sheet's texture offset and scale, the fever bar's visibility and percent, and a cave
 * ring's walls, tile data, hole counts, ceiling and door effects. Each test reloads the level
 * through TestScene.Load. The cave tests share buildCave, which builds six walls, so WallList
 * indices 0 to 5 exist in all of them.
 */
using System.Collections.Generic;
using System.Linq;
using GOSRun;
using UnityEngine;
using Xunit;

public class GameSceneTests
{
    [Fact]
    public void SpriteSheetFollowsTheGlobalTime()
    {
        TestScene.Load("GameScene");
        CT01_AnimationSpriteSheet sheet = Scene.Build<CT01_AnimationSpriteSheet>("Sheet", 1, null, s => s.gameObject.AddComponent<Renderer>());

        // A scale of 0.25 by 0.5 is one cell of a grid four cells wide and two high, and after
        // 0.22 s the offset x of 0.25 picks the second cell of the row at offset 0.
        Scene.Step(0.22f);

        Material material = sheet.renderer.material;
        Assert.Equal((0.25f, 0f), (material.GetTextureOffset("_MainTex").x, material.GetTextureOffset("_MainTex").y));
        Assert.Equal((0.25f, 0.5f), (material.GetTextureScale("_MainTex").x, material.GetTextureScale("_MainTex").y));
    }

    [Fact]
    public void FeverBarShowsHidesAndKeepsItsPercent()
    {
        TestScene.Load("GameScene");
        FeverIndicator fever = Scene.Build<FeverIndicator>("FeverIndicator");

        fever.Initialize();
        Assert.False(fever.IsShow());
        fever.ShowProgressBar();
        fever.SetPercent(0.4f);

        Assert.True(fever.IsShow());
        Assert.Equal(0.4f, fever.GetPercent());
        // The percent is shown by scaling the bar image along x, so 0.4 becomes a local x scale of
        // 0.4.
        Assert.Equal(0.4f, fever.ProgressBar_Fever.Image_Bar.transform.localScale.x);
        fever.HideProgressBar();
        Assert.False(fever.IsShow());
    }

    private static Cave buildCave()
    {
        TestScene.Load("GameScene");
        return Scene.Build<Cave>("Cave", 6);
    }

    private static TileType[] row(params TileType[] _types)
    {
        return _types;
    }

    [Fact]
    public void CaveRingIsBuiltFilledAndReadBack()
    {
        Cave cave = buildCave();

        // With four walls on a ring of six, wall 0 sits 2 below the centre, wall 1 sits 2 to the
        // right turned 90 degrees, and wall 4 stays switched off.
        cave.InitializeCave(4, 4);

        Assert.Equal("(0.0, -2.0, 0.0)", cave.WallList[0].transform.localPosition.ToString());
        Assert.Equal("(2.0, 0.0, 0.0)", cave.WallList[1].transform.localPosition.ToString());
        Assert.Equal(90f, cave.WallList[1].transform.localRotation.eulerAngles.z, 3);
        Assert.False(cave.WallList[4].gameObject.activeSelf);

        TileType[] holes = row(TileType.Hole, TileType.Normal, TileType.Hole, TileType.Door);
        TileType[] plain = row(TileType.Normal, TileType.Normal, TileType.Normal, TileType.Normal);
        cave.CompositionCave(new List<TileType[]> { holes, plain, plain, holes });

        Assert.Equal(new[] { holes, plain, plain, holes }, cave.GetCaveData());
        // Each outer row holds two Hole tiles and the middle rows hold none, hence 2, 0, 0, 2; the
        // Door tile is not counted.
        Assert.Equal(new[] { 2, 0, 0, 2 }, cave.GetHoleCountList());

        cave.HideCeiling(2);
        Assert.False(cave.WallList[2].gameObject.activeSelf);
        cave.ShowCeiling();
        Assert.True(cave.WallList[2].gameObject.activeSelf);
    }

    [Theory]
    [InlineData(2, 4)]
    [InlineData(9, 6)]
    public void CaveWallCountIsClampedToTheWallList(int _wallCount, int _shownWalls)
    {
        Cave cave = buildCave();

        // Asking for 2 walls still shows 4, and asking for 9 shows only the 6 that buildCave made.
        cave.InitializeCave(_wallCount, 3);

        Assert.Equal(_shownWalls, cave.WallList.Count(wall => wall.IsShow()));
        Assert.Equal(_shownWalls, cave.GetCaveData().Count);
    }

    [Theory]
    [InlineData(5, 5)]
    [InlineData(3, 4)]
    public void CaveIsRebuiltWhenTheDataHasAnotherWallCount(int _dataCount, int _shownWalls)
    {
        Cave cave = buildCave();
        cave.InitializeCave(6, 4);

        TileType[] wall = row(TileType.Normal, TileType.Hole, TileType.Normal, TileType.Normal, TileType.Normal);
        // Five rows give five walls and three rows still give four; in both cases the wall right
        // after the last shown one stays hidden.
        cave.CompositionCave(Enumerable.Repeat(wall, _dataCount).ToList());

        Assert.Equal(_shownWalls, cave.GetCaveData().Count);
        Assert.Equal(wall, cave.GetCaveData()[_dataCount - 1]);
        Assert.False(cave.WallList[_shownWalls].IsShow());
    }

    [Fact]
    public void DoorEffectsComeOnAndAreRolledBackAlsoOnAnInactiveWall()
    {
        Cave cave = buildCave();
        cave.InitializeCave(4, 4);
        TileType[] doors = row(TileType.Door, TileType.Normal, TileType.Door, TileType.Normal);
        cave.CompositionCave(Enumerable.Repeat(doors, 4).ToList());
        cave.EffectOn();
        Scene.Step();
        Assert.Equal(2, cave.WallList[0].GetComponentsInChildren<BaseEffect>().Length);

        // Wall 3 is inactive while the effects are removed, so it keeps its two door effects and
        // shows them again after ShowCeiling; only InitializeWall clears them.
        cave.HideCeiling(3);
        cave.RemoveDoorEffects();
        // Unity destroys objects at the end of a frame, so a step is needed before the removed
        // effects stop being counted.
        Scene.Step();

        Assert.Empty(cave.WallList[0].GetComponentsInChildren<BaseEffect>());
        cave.ShowCeiling();
        Scene.Step();
        Assert.Equal(2, cave.WallList[3].GetComponentsInChildren<BaseEffect>().Length);
        cave.WallList[3].InitializeWall(4);
        Scene.Step();
        Assert.Empty(cave.WallList[3].GetComponentsInChildren<BaseEffect>());
    }
}
