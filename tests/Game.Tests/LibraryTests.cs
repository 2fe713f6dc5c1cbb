/*
 * Tests standalone helpers on objects built in code rather than in scenes: the bicubic terrain
 * resize over filled textures, the star sprite name for a rating, renderer hiding and showing
 * across a GameObject tree, and the defaults of localized text messages. Filled and Part build the
 * inputs, and each test calls a single helper and checks its numbers.
 */
using System;
using UnityEngine;
using Xunit;

public class LibraryTests : GameTest
{
    /// <summary>
    /// Builds a size by size texture whose pixel at (x, y) comes from the given function, row by
    /// row with x inner.
    /// </summary>
    static Texture2D Filled(int size, Func<int, int, Color> pixel)
    {
        var texture = new Texture2D(size, size);
        for (int y = 0; y < size; y++)
        {
            for (int x = 0; x < size; x++)
            {
                texture.SetPixel(x, y, pixel(x, y));
            }
        }
        return texture;
    }

    [Fact]
    public void ResizeGivesA65GridOfTheInnerSamples()
    {
        // Red rises from 0 at x 0 to 1 at x 511 and is the same on every row, so every grid row
        // should read alike.
        Texture2D ramp = Filled(512, (x, y) => new Color(x / 511f, 0, 0, 0));

        float[,] grid = ResizeBicubic.Resize(ramp, new Texture2D(72, 72), new Texture2D(512, 512), 0, 0);

        Assert.Equal(65, grid.GetLength(0));
        Assert.Equal(65, grid.GetLength(1));
        // Output sample i reads the source at i * 512/72 - 0.5; the grid starts at sample 4.
        for (int row = 0; row < 65; row += 16)
        {
            // Column 0 is sample 4: 4 * 512 / 72 - 0.5 ≈ 27.94, or ≈ 0.0547 after dividing by 511.
            // Column 64 is sample 68: ≈ 483.06, or ≈ 0.9453.
            Assert.Equal((4 * 512 / 72f - 0.5f) / 511f, grid[row, 0], 4);
            Assert.Equal((68 * 512 / 72f - 0.5f) / 511f, grid[row, 64], 4);
        }
    }

    [Theory]
    [InlineData(0.5f, 0.5f, 0.625f)]
    [InlineData(0f, 0f, 0f)]
    public void ResizeAddsNoiseDetailOnHeightsAboveZeroOutsideCities(float height, float city, float expected)
    {
        // Flat height and city textures, a 72 texture of alpha 0.5 and parameters 100 and 200. At
        // height 0.5 and city 0.5 the corners come out at 0.625; at height 0 and city 0 they stay
        // at 0.
        float[,] grid = ResizeBicubic.Resize(Filled(512, (x, y) => new Color(height, 0, 0, 0)),
            Filled(72, (x, y) => new Color(0, 0, 0, 0.5f)), Filled(512, (x, y) => new Color(city, 0, 0, 0)), 100, 200);

        Assert.Equal(expected, grid[0, 0], 4);
        Assert.Equal(expected, grid[64, 64], 4);
    }

    [Fact]
    public void ResizeClampsReadsToTheSourceEdges()
    {
        // An 8-pixel ramp of (x + y) / 14 runs from 0 at one corner to 1 at the opposite one. The
        // grid spans far more than 8 source pixels, so many reads land past the edges.
        Texture2D small = Filled(8, (x, y) => new Color((x + y) / 14f, 0, 0, 0));

        float[,] grid = ResizeBicubic.Resize(small, new Texture2D(72, 72), new Texture2D(512, 512), 0, 0);

        // Clamped reads keep the corners near the ramp's ends, and the mixed corner near (7 + 0) /
        // 14 = 0.5.
        Assert.InRange(grid[0, 0], 0f, 0.05f);
        Assert.InRange(grid[64, 64], 0.95f, 1f);
        Assert.Equal(0.5f, grid[0, 64], 1);
    }

    [Theory]
    [InlineData(0.99f, "stars_00")]
    [InlineData(1f, "stars_10")]
    [InlineData(1.5f, "stars_15")]
    [InlineData(2f, "stars_20")]
    [InlineData(2.5f, "stars_25")]
    [InlineData(3f, "stars_30")]
    [InlineData(3.5f, "stars_35")]
    [InlineData(4f, "stars_40")]
    [InlineData(4.74f, "stars_45")]
    [InlineData(4.75f, "stars_50")]
    [InlineData(float.NaN, "stars_00")]
    public void StarsSpriteRoundsDownToHalfStars(float stars, string sprite)
    {
        // Ratings round down to a half star, except that 4.75 already gives five stars; NaN gives
        // none.
        Assert.Equal(sprite, RHelper.GetStarsSpriteName(stars));
    }

    [Fact]
    public void HideAndShowSwitchTheRenderersOfASubtree()
    {
        var root = new GameObject("F18");
        root.AddComponent<MeshRenderer>();
        MeshRenderer hook = Part(root, "Hook");
        MeshRenderer wire = Part(hook.gameObject, "Wire");
        MeshRenderer body = Part(root, "Body");

        // Hiding Hook turns off its renderer and the Wire's below it. Body, the root and the
        // active state are left alone, and the absent name Canopy changes nothing.
        MeshHelper.Hide(root.transform, new[] { "Hook", "Canopy" });
        Assert.False(hook.enabled);
        Assert.False(wire.enabled);
        Assert.True(body.enabled && root.renderer.enabled && hook.gameObject.activeSelf);

        MeshHelper.Show(root.transform, new[] { "Hook" });
        Assert.True(hook.enabled && wire.enabled);

        // HideMesh turns off every renderer in the tree, the root's included.
        MeshHelper.HideMesh(root);
        Assert.False(root.renderer.enabled || body.enabled || wire.enabled);

        root.SetActive(false);
        // While the root is inactive the call leaves the renderers off; once the root is active
        // again it turns the whole tree back on.
        MeshHelper.ShowMeshByName(new[] { "F18" });
        Assert.False(body.enabled);
        root.SetActive(true);
        MeshHelper.ShowMeshByName(new[] { "F18" });
        Assert.True(root.renderer.enabled && body.enabled && wire.enabled);
    }

    static MeshRenderer Part(GameObject parent, string name)
    {
        var part = new GameObject(name);
        part.transform.parent = parent.transform;
        return part.AddComponent<MeshRenderer>();
    }

    [Fact]
    public void MessagesTakeTheCallersDefaults()
    {
        TextMessageEntity intro = TextMessageEntity.CreateLocalized("msg_tutorial00_10", 0f, 8f);
        // Given only a delay and a duration, a message takes the normal expression and urgency and
        // is not hidden at its end.
        Assert.Equal(new object[] { "You are on the carrier deck and ready for launch.", 0f, 8f, "co_normal1", TextMessageEntity.MessageUrgency.Normal, false },
            new object[] { intro.text, intro.delay, intro.duration, intro.expression, intro.urgency, intro.hideAtEnd });

        TextMessageEntity hint = TextMessageEntity.CreateLocalized("msg_tutorial00_20", 1f, 2000f, "Throttle", "up");
        Assert.Equal(new object[] { 1f, 2000f, "Throttle", "up" }, new object[] { hint.delay, hint.duration, hint.evidenceTargetName, hint.evidenceVerb });

        // This overload, with a target and a verb, starts at once and lasts 6 s.
        TextMessageEntity radar = TextMessageEntity.CreateLocalized("msg_tutorial00_60", "Radar", "Radar");
        Assert.Equal(new object[] { 0f, 6f, "Radar" }, new object[] { radar.delay, radar.duration, radar.evidenceTargetName });

        // The overload taking an expression and an urgency delays the message by 1 s.
        TextMessageEntity warn = TextMessageEntity.CreateLocalized("msg_clearedland", TextMessageEntity.Expression.Warn2, TextMessageEntity.MessageUrgency.Priority);
        Assert.Equal(new object[] { "co_warn2", TextMessageEntity.MessageUrgency.Priority, 1f }, new object[] { warn.expression, warn.urgency, warn.delay });
    }

    [Theory]
    [InlineData("msg_tutorial00_10", -1f, 5f)]
    [InlineData("msg_tutorial00_10", 0f, 0f)]
    [InlineData(null, -1f, 6f)]
    public void MessageDurationFollowsTheTextUnlessGiven(string key, float duration, float expected)
    {
        // A duration of -1 lets the text decide: 5 s for this text, and 6 s for a null key, whose
        // text is empty. A duration of 0 is kept as given.
        TextMessageEntity message = TextMessageEntity.CreateLocalized(key, TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1f, duration);

        Assert.Equal(expected, message.duration);
        Assert.Equal(key == null ? "" : Localization.Get(key), message.text);
    }
}
