using System.Collections.Generic;
using DG.Tweening;
using Gameplay;
using UnityEngine;
using Xunit;

// Components and calls that scene authors use, each on an object of its own beside a running scene.
public class ComponentTests
{
    static T Made<T>(Sprite sprite = null) where T : Component
    {
        GameObject go = new GameObject(typeof(T).Name);
        if (sprite != null) go.AddComponent<SpriteRenderer>().sprite = sprite;
        return go.AddComponent<T>();
    }

    static readonly Sprite Square = new Sprite("square", Vector2.one);

    [Fact]
    public void ScreenHelpersPlaceScaleAndSizeObjectsAndFitTheCamera()
    {
        Game.Start();
        GameObject target = new GameObject("target");
        target.ScreenPlacement(ScreenPosition.UpperRight);
        Game.Near(new Vector3(2.8125f, 5, 0), target.transform.position);
        target.transform.ScreenPlacement(ScreenPosition.LowerLeft, new Vector2(96, 96));
        Game.Near(new Vector3(-2.3125f, -4.5f, 0), target.transform.position);

        XScaleModifayer scaled = Made<XScaleModifayer>(Square);
        Game.Near(Vector3.one * 0.5625f, scaled.transform.localScale);
        Game.Do("wait 0.1");
        Game.Near(Vector3.one * 0.5625f, scaled.transform.localScale);

        FixedImageSize sized = Made<FixedImageSize>(Square);
        sized.SetNativeSize();
        Assert.Equal(new Vector2(100, 100), sized.size);
        sized.size = new Vector2(50, 200);
        sized.OnDrawGizmosSelected();
        Game.Near(new Vector3(0.5f, 2, 0), sized.transform.localScale);
        // A scene load brings the object back at the scale already applied: the size stays.
        FixedImageSize loaded = Made<FixedImageSize>(Square);
        loaded.transform.localScale = sized.transform.localScale;
        loaded.size = sized.size;
        loaded.OnDrawGizmosSelected();
        Game.Near(new Vector3(0.5f, 2, 0), loaded.transform.localScale);

        Screen.width = 1024; Screen.height = 768;
        try
        {
            Camera ortho = Made<Camera>();
            ortho.gameObject.AddComponent<CameraMultiPlatform>().isOrthographic = true;
            Camera wide = Made<Camera>();
            wide.gameObject.AddComponent<CameraMultiPlatform>();
            Game.Do("wait 0.02");
            Assert.Equal(5 * 4 / 3f, ortho.orthographicSize, 3);
            Assert.Equal(75.18f, wide.fieldOfView, 1);
        }
        finally { Screen.width = 1080; Screen.height = 1920; }
    }

    [Fact]
    public void TextAndPictureHelpersSetTextsTexturesAndFrameRates()
    {
        Game.Start();
        SA_Label label = Made<SA_Label>();
        TextMesh[] meshes = { new GameObject("a").AddComponent<TextMesh>(), new GameObject("b").AddComponent<TextMesh>() };
        foreach (TextMesh m in meshes) m.transform.parent = label.transform;
        label.text = "hello";
        Assert.Equal("hello", meshes[1].text);
        Assert.Equal("hello", label.text);

        Assert.Equal("", SA_StatusBar.text);
        SA_StatusBar bar = Made<SA_StatusBar>();
        bar.title = meshes[0]; bar.shadow = meshes[1];
        SA_StatusBar.text = "status";
        Assert.Equal("status", SA_StatusBar.text);
        Assert.Equal("status", meshes[1].text);

        Material shared = new Material();
        MeshRenderer other = Made<MeshRenderer>();
        other.material = shared;
        GameObject textured = new GameObject("textured");
        textured.AddComponent<MeshRenderer>().material = shared;
        SA_Texture swap = textured.AddComponent<SA_Texture>();
        Texture picture = new Texture();
        swap.texture = picture;
        Assert.Same(picture, swap.texture);
        Assert.Null(other.material.mainTexture);

        FPS_UI fps = Made<FPS_UI>();
        fps.currentFPS = Made<UnityEngine.UI.Text>();
        fps.minFPS = Made<UnityEngine.UI.Text>();
        Game.Do("wait 0.9");
        Host.Frame(0.25f);
        Assert.Equal("Current FPS: 4", fps.currentFPS.text);
        Game.Do("wait 1");
        Assert.Equal("Min FPS: 4", fps.minFPS.text);
        Assert.NotEqual("Current FPS: 4", fps.currentFPS.text);

        Log log = Made<Log>();
        log.transform.position = new Vector3(1, 2, 3);
        Assert.Contains("Log (UnityEngine.GameObject) :(1.00, 2.00)", Game.Do("wait 0.02"));
    }

    [Fact]
    public void UtilitiesConvertLookUpAndAnimate()
    {
        Game.Start();
        MultiKeyDictionary<string, int, string> table = new MultiKeyDictionary<string, int, string>();
        Assert.False(table.ContainsKey("a", 1));
        table["a"][1] = "one";
        Assert.True(table.ContainsKey("a", 1));
        Assert.False(table.ContainsKey("b", 1));

        Assert.Equal(StartSpace.Yellow, Structs.Instance.ConvertToStartSpace(3));
        Assert.Equal(StartSpace.Center, Structs.Instance.ConvertToStartSpace(9));
        Assert.Equal(StartSpaceStatus.None, Structs.Instance.ConvertToStartSpaceStatus(5));
        Assert.Equal(StartSpaceStatus.CPU, Structs.Instance.ConvertToStartSpaceStatus(-1));
        Assert.True(Structs.Instance.ConvertIntToBool(2));
        Assert.Equal(0, Structs.Instance.ConvertBoolToInt(false));

        Assert.True(typeof(PawnController).IsSameOrSubclassOf(typeof(MonoBehaviour)));
        Assert.True(typeof(PawnController).IsSameOrSubclassOf(typeof(PawnController)));
        Assert.False(typeof(MonoBehaviour).IsSameOrSubclassOf(typeof(PawnController)));

        GameObject pawn = new GameObject("pawn");
        Animator animator = pawn.AddComponent<Animator>();
        PawnAnimationController animation = pawn.AddComponent<PawnAnimationController>();
        animation.Entering(); animation.Capturing(); animation.Jump();
        Assert.Equal(new List<int> { Animator.StringToHash("entering"), Animator.StringToHash("capturing"), Animator.StringToHash("jump") }, animator.triggers);

        GameObject winner = new GameObject("winner");
        SkeletonAnimation skeleton = winner.AddComponent<SkeletonAnimation>();
        winner.AddComponent<PawnEndgame>();
        Game.Do("wait 1.1");
        Assert.Equal("idle_vedich", skeleton.AnimationName);
    }

    [Fact]
    public void DeveloperToolsAskForAnAdPrintSpawnAndLayOutNodes()
    {
        Game.Start();
        Made<Test>();
        Assert.Contains("interstitial asked for", Game.Do("wait 0.02", "key Space"));

        TestDrag drag = Made<TestDrag>();
        drag.one = 1; drag.two = 2;
        Game.Do("wait 0.02");
        Assert.Contains("b3", CaptureLog(drag.Print));

        TestPathNode nodes = Made<TestPathNode>();
        nodes.GenNode();
        Assert.Equal(56, nodes.transform.childCount);
        Game.Near(Parameter.GameBoardParameter.Instance.pathPositions[55], nodes.transform.GetChild(55).position);

        Game.Do("click NewGame", "click StartGame", "wait 0.1");
        Made<TestGameplay>();
        Game.Do("wait 0.1");
        Assert.Equal(32, PawnManager.Instance.pawns.Count);
    }

    static string CaptureLog(System.Action action)
    {
        int from = Game.Output.GetStringBuilder().Length;
        action();
        return Game.Output.ToString().Substring(from);
    }
}
