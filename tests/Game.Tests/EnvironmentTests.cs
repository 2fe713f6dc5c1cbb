/*
 * Checks the scene effects of levels: rain and lightning, landing lights and strobes, the
 * volcano's rubble and the failure it causes, pooled tree imposters, the screen placement of
 * AnElement, and the aircraft's shadow. Some tests load and start a level through the GameTest
 * helpers; others build only the game objects they need and run frames over them. Each reads the
 * outcome from scene objects, render settings or singletons after Run has advanced time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnvironmentTests : GameTest
{
    [Fact]
    public void RainBelowTheCloudsBringsThunder()
    {
        Load("level1", "level1Mission04");
        Press("Start", "StartLevel");

        bool flashed = false;
        // A lightning flash changes the ambient light only briefly, so it is compared with the
        // weather's colour after every frame over 15.5 s; a single check at the end could miss it.
        for (float t = 0; t < 15.5f; t += Dt)
        {
            Run(Dt);
            flashed |= !RenderSettings.ambientLight.Equals(WeatherSet.ActiveWeatherSet.AmbientLightColor);
        }

        Assert.Equal("OVERCAST", WeatherSet.ActiveWeatherSet.Name);
        Assert.True(RainFollow.instance.IsRaining);
        Assert.True(RainFollow.instance.particleSystem.isPlaying);
        Assert.True(flashed);
    }

    [Fact]
    public void LandingLightsAreOffByDayAndTheirStrobesBlinkOtherwise()
    {
        Load("level1", "level1Mission01");
        // Mission01, loaded but not started, has no LandingLights-tagged objects; Mission04, once
        // started, has four.
        Assert.Empty(GameObject.FindGameObjectsWithTag("LandingLights"));

        Load("level1", "level1Mission04");
        Press("Start", "StartLevel");
        Assert.Equal(4, GameObject.FindGameObjectsWithTag("LandingLights").Length);
        GameObject lamp = GameObject.Find("Strobe").transform.GetChild(0).gameObject;
        // The strobe's first child is sampled once a second for four seconds and must alternate
        // off, on, off, on.
        var blinks = Enumerable.Range(0, 4).Select(i => { Run(1); return lamp.activeSelf; }).ToArray();

        Assert.Equal(new[] { false, true, false, true }, blinks);
    }

    [Fact]
    public void TheVolcanoThrowsRubbleAndFailsAnAircraftThatStaysNearIt()
    {
        Load("level5", "level5Mission01");
        var rocks = Object.FindObjectsOfType(typeof(TimeDestroyer)).Cast<TimeDestroyer>().ToArray();

        // Right after loading there are 10 to 19 rubble pieces, every one moving upward.
        Assert.InRange(rocks.Length, 10, 19);
        Assert.All(rocks, rock => Assert.True(rock.rigidbody.velocity.y > 0));
        Press("Start", "StartLevel");
        Aircraft aircraft = Level.ActiveLevel.ActiveAircraft;
        // The aircraft component is disabled so the aircraft stays where it is put: 1000 up and
        // 2000 along z from the object named VLC.
        aircraft.enabled = false;
        aircraft.transform.position = GameObject.Find("VLC").transform.position + new Vector3(0, 1000, 2000);
        // By 8 s the rubble and its creators are gone; at 19 s the aircraft still has fuel, and by
        // 20.5 s FuelLeft reads -1, the radio holds the failure clip and the message names the
        // volcano.
        Run(8);
        Assert.Empty(Object.FindObjectsOfType(typeof(TimeDestroyer)));
        Assert.Empty(Object.FindObjectsOfType(typeof(RubbleCreater)));
        Run(11);
        Assert.True(aircraft.FuelLeft > 0);

        Run(1.5f);
        Assert.Equal(-1, aircraft.FuelLeft);
        Assert.Equal("failure", Level.ActiveLevel.Radio.audio.clip.name);
        Assert.StartsWith("The volcano", Level.ActiveLevel.GUIMessage.Label.text);
    }

    [Fact]
    public void TreeImpostersAreTakenFromThePoolInViewAndGivenBackOutOfIt()
    {
        Camera camera = new GameObject("Camera").AddComponent<Camera>();
        camera.tag = "MainCamera";
        camera.farClipPlane = 5000;
        var trees = new GameObject("Trees").AddComponent<RTreeManager>();
        trees.transform.position = new Vector3(0, 0, 500);
        trees.ImposterPrefab = new GameObject("Imposter");
        trees.ImposterPrefab.AddComponent<MeshRenderer>();
        trees.ImposterPrefab.AddComponent<BoxCollider>();
        // 410 trees on a grid of 41 columns and 10 rows: i % 41 gives x from -200 to 200 in steps
        // of 10 and i / 41 gives z from 300 to 480 in steps of 20, so tree 41 sits at (-200, 0,
        // 320).
        trees.Trees = Enumerable.Range(0, 410).Select(i => new RTreeData { WorldPosition = new Vector3(i % 41 * 10 - 200, 0, 300 + i / 41 * 20) }).ToList();

        Run(0.3f);

        // Only 400 of the 410 trees get an imposter, with treesAvailables at 0, and an imposter
        // sits exactly on its tree's position.
        Assert.Equal(400, trees.Trees.Count(t => t.TreeGo != null));
        Assert.Equal(0, trees.treesAvailables);
        RTreeData held = trees.Trees.First(t => t.TreeGo != null);
        Assert.Equal(held.WorldPosition, held.TreeGo.transform.position);

        // Turning the camera 180 degrees about y points it away from the grid; after 1.5 s every
        // imposter is given back, 400 are available, and only one MeshRenderer is found, as the
        // prefab carries one itself.
        camera.transform.eulerAngles = new Vector3(0, 180, 0);
        Run(1.5f);

        Assert.DoesNotContain(trees.Trees, t => t.TreeGo != null);
        Assert.Equal(400, trees.treesAvailables);
        Assert.Single(Object.FindObjectsOfType(typeof(MeshRenderer)));
    }

    /// <summary>
    /// The expected scales fit the panel's scale of 2 halving the 0.2 ScaleFactor to 0.1 on the
    /// scaled axis, with the other axis following the stub's 1280 x 720 screen: 0.1 × 720 / 1280 =
    /// 0.05625 by height, 0.1 × 1280 / 720 ≈ 0.177778 by width.
    /// </summary>
    [Theory]
    [InlineData(eAnControlAlign.LEFT, eAnControlVAlign.TOP, eAnControlScaleType.SCALEBYHEIGHT, 0.05625f, 0.1f, 0.218125f, 0.9f)]
    [InlineData(eAnControlAlign.RIGHT, eAnControlVAlign.BOTTOM, eAnControlScaleType.SCALEBYWIDTH, 0.1f, 0.177778f, 0.85f, 0.138889f)]
    public void AnElementSizesAndPlacesItselfOnTheScreen(eAnControlAlign align, eAnControlVAlign vAlign, eAnControlScaleType scaleType, float scaleX, float scaleY, float x, float y)
    {
        var panel = new GameObject("Panel");
        panel.transform.localScale = new Vector3(2, 2, 1);
        var element = new GameObject("Element").AddComponent<AnElement>();
        element.transform.parent = panel.transform;
        element.Align = align;
        element.VAlign = vAlign;
        element.ScaleType = scaleType;
        element.ScaleFactor = 0.2f;
        element.Offset = 0.1f;
        element.OffsetH = 0.16f;
        element.VOffset = 0.05f;

        Run(Dt);

        Assert.Equal(scaleX, element.transform.localScale.x, 4);
        Assert.Equal(scaleY, element.transform.localScale.y, 4);
        Assert.Equal(x, element.transform.localPosition.x, 4);
        Assert.Equal(y, element.transform.localPosition.y, 4);
    }

    [Fact]
    public void TheShadowNarrowsAsTheAircraftBanks()
    {
        // Mission01 is loaded but not started; the aircraft is put 100 up, heading 30 and banked
        // 120 degrees.
        Load("level1", "level1Mission01");
        Transform aircraft = Level.ActiveLevel.ActiveAircraft.transform;
        aircraft.position = new Vector3(0, 100, 12000);
        aircraft.eulerAngles = new Vector3(0, 30, 120);
        var blob = (CharacterShadow)Object.FindObjectsOfType(typeof(CharacterShadow))[0];

        Run(Dt);

        // At that bank the projector's aspect ratio is 0.5 and the blob is 5 wide, turned to
        // heading 30 and placed at y 20.2 under the aircraft; at 400 up its renderer is switched
        // off.
        Assert.Equal(0.5f, Level.ActiveLevel.Shadow.GetComponent<Projector>().aspectRatio, 3);
        Assert.Equal(5, blob.transform.localScale.x, 3);
        Assert.Equal(30, blob.transform.eulerAngles.y, 3);
        Assert.Equal(new Vector3(0, 20.2f, 12000), blob.transform.position);
        Assert.True(blob.renderer.enabled);

        aircraft.position = new Vector3(0, 400, 12000);
        Run(Dt);

        Assert.False(blob.renderer.enabled);
    }
}
