/*
 * Drives the gaze scripts through the stub engine: each test builds objects, sets HasGazeFocus,
 * plays frames at 60 per second, and checks the active scene, sound, colour, animator integers or
 * rotation. The stub state is static, so the constructor, which xUnit runs before every test,
 * loads scene Test. Outside a frame that load happens at once and empties the object list, so each
 * test starts with a fresh scene named Test.
 */
using System;
using System.IO;
using Tobii.Gaming;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class JobTests
{
    public JobTests()
    {
        SceneManager.LoadScene("Test");
    }

    /// <summary>
    /// The AudioSource goes on before the script, and countdown is set through dynamic to 2.3
    /// seconds, the dwell the tests time against.
    /// </summary>
    private static dynamic Button(Type type)
    {
        var gameObject = new GameObject(type.Name);
        gameObject.AddComponent<AudioSource>();
        dynamic button = gameObject.AddComponent(type);
        button.countdown = 2.3f;
        return button;
    }

    /// <summary>
    /// The object must already carry a GazeAware, since none is added here; at 60 fps, 3 seconds is
    /// 180 frames.
    /// </summary>
    private static void Look(GameObject gameObject, bool focus, float seconds)
    {
        gameObject.GetComponent<GazeAware>().HasGazeFocus = focus;
        Engine.Play(seconds, 60);
    }

    /// <summary>
    /// Three seconds of focus outlasts the 2.3-second countdown, so each button fires; sim and nao
    /// load their scene without sound.
    /// </summary>
    [Theory]
    [InlineData(typeof(a_Home), "Home 3", true)]
    [InlineData(typeof(a_Next), "Home 4", true)]
    [InlineData(typeof(b_Next), "Home 5", true)]
    [InlineData(typeof(b_Prev), "sucesso 1", true)]
    [InlineData(typeof(c_Next), "04", true)]
    [InlineData(typeof(c_Prev), "02", true)]
    [InlineData(typeof(d_Next), "05", true)]
    [InlineData(typeof(d_Prev), "03", true)]
    [InlineData(typeof(e_Next), "06", true)]
    [InlineData(typeof(e_Prev), "04", true)]
    [InlineData(typeof(f_Next), "07", true)]
    [InlineData(typeof(f_Prev), "05", true)]
    [InlineData(typeof(g_Next), "08", true)]
    [InlineData(typeof(g_Prev), "06", true)]
    [InlineData(typeof(h_Next), "09", true)]
    [InlineData(typeof(h_Prev), "07", true)]
    [InlineData(typeof(i_Next), "10", true)]
    [InlineData(typeof(i_Prev), "08", true)]
    [InlineData(typeof(j_Prev), "09", true)]
    [InlineData(typeof(home_Fotos), "sucesso", true)]
    [InlineData(typeof(home_videos), "Video1", true)]
    [InlineData(typeof(sim), "Home 1", false)]
    [InlineData(typeof(nao), "Home 2", false)]
    public void DwellLoadsTheButtonsSceneWithItsSound(Type type, string scene, bool sound)
    {
        GameObject button = Button(type).gameObject;
        Look(button, true, 3);
        Assert.Equal(sound, button.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(scene, SceneManager.GetActiveScene().name);
    }

    [Theory]
    [InlineData(typeof(a_Home))]
    [InlineData(typeof(sim))]
    [InlineData(typeof(nao))]
    public void GlancesShorterThanTheDwellLoadNothingAndLookingAwayResets(Type type)
    {
        var button = Button(type);
        GameObject gameObject = button.gameObject;
        // Two seconds (120 frames) stay under the countdown, and one frame looking away must
        // restore it to 2.3. A second 2-second look then still falls short, so no sound plays and
        // the scene stays Test.
        Look(gameObject, true, 2);
        Look(gameObject, false, 1f / 60);
        Assert.Equal(2.3f, (float)button.countdown);
        Look(gameObject, true, 2);
        Assert.False(gameObject.GetComponent<AudioSource>().isPlaying);
        Assert.Equal("Test", SceneManager.GetActiveScene().name);
    }

    [Theory]
    [InlineData(typeof(ChangeColor2), "loadUm2")]
    [InlineData(typeof(ChangeColor3), "loadUm3")]
    [InlineData(typeof(ChangeColor4), "loadUm4")]
    public void ChangeColorLightsUpAndSignalsLoadingOnlyWhileLookedAt(Type type, string loadUm)
    {
        // The loadUm object with its Animator and loading exists before the ChangeColor script
        // whose digit matches it.
        var load = new GameObject(loadUm);
        var animator = load.AddComponent<Animator>();
        var signal = load.AddComponent<loading>();
        var gameObject = new GameObject(type.Name);
        dynamic changeColor = gameObject.AddComponent(type);
        changeColor.selectionColor = new Color(1, 0, 0);
        var material = gameObject.GetComponent<MeshRenderer>().material;

        Look(gameObject, true, 1);
        // After 60 frames looked at, green is 0.99^59, about 0.553, to three decimals, while red
        // stays 1.
        Assert.Equal(Math.Pow(.99, 59), material.color.g, 3);
        Assert.Equal(1f, material.color.r);
        Assert.Equal(1, (int)changeColor.nome);
        Assert.Equal(1, signal.nomecarrega);
        Assert.Equal(1, animator.GetInteger("condicao"));

        var lit = material.color.g;
        // A second with focus off must raise green again and set nome, nomecarrega and condicao
        // back to 0.
        Look(gameObject, false, 1);
        Assert.True(material.color.g > lit);
        Assert.Equal(0, (int)changeColor.nome);
        Assert.Equal(0, signal.nomecarrega);
        Assert.Equal(0, animator.GetInteger("condicao"));
    }

    [Theory]
    [InlineData(typeof(loading))]
    [InlineData(typeof(loadingA))]
    public void LoadingAnimationFollowsNomecarrega(Type type)
    {
        var log = new StringWriter();
        // The stub Debug.Log writes to standard error, so redirecting it captures one logged line
        // for each of the two single frames.
        Console.SetError(log);
        var gameObject = new GameObject(type.Name);
        var animator = gameObject.AddComponent<Animator>();
        dynamic component = gameObject.AddComponent(type);

        component.nomecarrega = 1;
        Engine.Play(1f / 60, 60);
        Assert.Equal(1, animator.GetInteger("condicao"));
        component.nomecarrega = 0;
        Engine.Play(1f / 60, 60);
        Assert.Equal(0, animator.GetInteger("condicao"));
        Assert.Equal(new[] { "Olhando!!! ", "Sem olhar! " }, log.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
    }

    [Fact]
    public void SpinOnGazeTurnsOneDegreeAboutZEachFrameLookedAt()
    {
        var gameObject = new GameObject("SpinOnGaze");
        gameObject.AddComponent<SpinOnGaze>();
        Look(gameObject, true, 1);
        Look(gameObject, false, 1);
        // Sixty frames looked at, then sixty not, end at exactly 60 degrees: one degree per
        // focused frame and none otherwise.
        Assert.Equal(60f, gameObject.transform.eulerAngles.z, 3);
    }
}
