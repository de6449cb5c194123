// Tests of the scripts in src/, run as the engine stand-in runs them: a scene built in code, frames run
// with PlayerLoop, physics contacts sent as messages, results read where a renderer would read them.
using System;
using System.Collections.Generic;
using System.IO;
using Cinemachine;
using Undying;
using Undying.Art;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests {
    public ScriptTests() => PlayerLoop.Reset();

    // Adds the script with its fields set before Awake, as the engine loads serialized values.
    static T Build<T>(Action<T> inspector) where T : Component {
        var go = new GameObject(typeof(T).Name);
        // The object is inactive while the script is added, so AddComponent skips Awake and
        // OnEnable. SetActive(true) then wakes every component with the inspector values already
        // in place.
        go.SetActive(false);
        var script = go.AddComponent<T>();
        inspector(script);
        go.SetActive(true);
        return script;
    }

    static void Near(Vector4 expected, Vector4 actual) {
        // Each of the four components must match within 1e-4. A Vector3 argument converts to a
        // Vector4 with w 0.
        Assert.Equal(new[] { expected.x, expected.y, expected.z, expected.w }, new[] { actual.x, actual.y, actual.z, actual.w }, (a, b) => Math.Abs(a - b) < 1e-4f);
    }

    /// <summary>
    /// Colours are compared as vectors: r, g, b, a go to x, y, z, w.
    /// </summary>
    static void Near(Color expected, Color actual) => Near(new Vector4(expected.r, expected.g, expected.b, expected.a), new Vector4(actual.r, actual.g, actual.b, actual.a));

    [Fact]
    public void StartupLoadsBothProfilesIntoTheGlobals() {
        // The first Frame runs every RuntimeInitializeOnLoadMethod of Assembly-CSharp. The checked
        // values come from the JSON assets under Resources beside the test program.
        PlayerLoop.Frame(0.02f);

        Assert.Equal(0.01f, Shader.GetGlobalFloat("_ToonSmooth"));
        Assert.Equal(Color.white, Shader.GetGlobalColor("_Highlight_Color"));
        Assert.Equal(1f, Shader.GetGlobalFloat("_Opacity"));
        Assert.Equal(new Vector4(1, 1, 0, 0), Shader.GetGlobalVector("_NoiseTile"));
        Assert.Equal(Color.red, Shader.GetGlobalColor("_OutlineColor"));
    }

    [Fact]
    public void StartupSkipsAMissingAsset() {
        var asset = Path.Combine(AppContext.BaseDirectory, "Resources", "BloodProfile.json");
        // With BloodProfile.json moved away, Resources.Load finds no file and gives null. The
        // finally block puts the file back even if Frame throws, because other tests read it.
        File.Move(asset, asset + ".away");
        try {
            PlayerLoop.Frame(0.02f);
        } finally {
            File.Move(asset + ".away", asset);
        }

        // _ToonSmooth still comes through while _Opacity is 0, the default for a global that was
        // never set. So the toon value comes from another asset, and _Opacity comes from the blood
        // profile.
        Assert.Equal(0.01f, Shader.GetGlobalFloat("_ToonSmooth"));
        Assert.Equal(0f, Shader.GetGlobalFloat("_Opacity"));
    }

    [Fact]
    public void BloodProfileSetsTheBloodGlobals() {
        var profile = ScriptableObject.CreateInstance<BloodProfile>();
        // CreateInstance runs Awake and OnEnable at once, so _Smooth is expected to be 0.5 before
        // any frame.
        Assert.Equal(0.5f, Shader.GetGlobalFloat("_Smooth"));

        profile.Opacity = 0.25f;
        profile.InnerColor = Color.black;
        // Build sets bloodProfile before the initializer wakes, and no Frame runs. So the edited
        // Opacity and InnerColor must reach the globals while the script wakes.
        Build<BloodProfileInitializer>(b => b.bloodProfile = profile);

        Assert.Equal(0.25f, Shader.GetGlobalFloat("_Opacity"));
        Assert.Equal(Color.black, Shader.GetGlobalColor("_InnerColor"));
    }

    [Fact]
    public void PlayerPositionReachesShadersAndStaysWhenThePlayerIsGone() {
        var player = new GameObject("Player") { tag = "player" };
        player.transform.position = new Vector3(1, 2, 3);
        new GameObject("Shaders").AddComponent<PlayerPositionToShader>();
        PlayerLoop.Frame(0.02f);
        // Converting the Vector3 to a Vector4 gives w 0.
        Assert.Equal(new Vector4(1, 2, 3, 0), Shader.GetGlobalVector("_PlayerPosition"));

        player.transform.position = new Vector3(5, 5, 5);
        // FindGameObjectWithTag and ActiveComponents skip inactive objects. The moved position (5,
        // 5, 5) is expected never to reach the shaders, and the last value (1, 2, 3) stays.
        player.SetActive(false);
        PlayerLoop.Frame(0.02f);
        Assert.Equal(new Vector4(1, 2, 3, 0), Shader.GetGlobalVector("_PlayerPosition"));
    }

    [Fact]
    public void CharacterPositionsFollowTheirTransforms() {
        // anling keeps the default type and is expected to write _AnlingPosition, while cody, set
        // to Cody, writes _CodyPosition.
        var anling = new GameObject("Anling").AddComponent<SendPos>();
        var cody = new GameObject("Cody").AddComponent<SendPos>();
        cody.type = SendPos.Type.Cody;
        anling.transform.position = new Vector3(2, 0, 0);
        cody.transform.position = new Vector3(1, 0, 0);
        PlayerLoop.Frame(0.02f);
        Assert.Equal(new Vector4(2, 0, 0, 0), Shader.GetGlobalVector("_AnlingPosition"));
        Assert.Equal(new Vector4(1, 0, 0, 0), Shader.GetGlobalVector("_CodyPosition"));

        cody.transform.position = new Vector3(3, 0, 0);
        PlayerLoop.Frame(0.02f);
        Assert.Equal(new Vector4(3, 0, 0, 0), Shader.GetGlobalVector("_CodyPosition"));
        // GetPosition is expected to report the transform's current position.
        Assert.Equal(new Vector3(3, 0, 0), cody.GetPosition());
    }

    [Fact]
    public void TimeStateIsZeroWhileDayAndNightChange() {
        var scene = new GameObject("Scene").AddComponent<SceneController>();
        PlayerLoop.Frame(0.02f);
        // Outside a day-night change, _TimeState is expected to be 1. It drops to 0 on the first
        // frame after SceneIsChangingDayNight is set.
        Assert.Equal(1, Shader.GetGlobalInt("_TimeState"));

        scene.SceneIsChangingDayNight = true;
        PlayerLoop.Frame(0.02f);
        Assert.Equal(0, Shader.GetGlobalInt("_TimeState"));
    }

    [Fact]
    public void FakePointLightShinesWhileThePlayerIsInsideOrInDebug() {
        var lamp = new GameObject("Lamp").AddComponent<FakePointLight>();
        lamp.transform.position = new Vector3(1, 2, 3);
        lamp.radius = 4;
        lamp.lightColor = new Color(0.5f, 1, 2);
        // The player collider sits on an object tagged "player". The crate's object keeps the
        // default "Untagged".
        var player = new GameObject("Player") { tag = "player" }.AddComponent<SphereCollider>();
        var stranger = new GameObject("Crate").AddComponent<SphereCollider>();
        // A second lamp that the player never enters stays in the scene, yet the entered lamp's
        // values are still expected in the globals.
        new GameObject("Far lamp").AddComponent<FakePointLight>();
        PlayerLoop.Frame(0.02f);

        // SendMessage stands in for physics: it calls OnTriggerEnter on each script of the lamp,
        // with the collider as argument. An untagged collider must leave _TestColor black.
        lamp.gameObject.SendMessage("OnTriggerEnter", stranger);
        PlayerLoop.Frame(0.02f);
        Assert.Equal(Color.black, Shader.GetGlobalColor("_TestColor"));

        lamp.gameObject.SendMessage("OnTriggerEnter", player);
        // The Frame after each contact message lets the lamp's per-frame code write the globals.
        PlayerLoop.Frame(0.02f);
        Assert.Equal(new Vector4(1, 2, 3, 0), Shader.GetGlobalVector("_TestPosition"));
        Assert.Equal(4f, Shader.GetGlobalFloat("_TestRadius"));
        Assert.Equal(lamp.lightColor, Shader.GetGlobalColor("_TestColor"));

        lamp.gameObject.SendMessage("OnTriggerExit", player);
        PlayerLoop.Frame(0.02f);
        Assert.Equal(Color.black, Shader.GetGlobalColor("_TestColor"));

        // With debug on, the lamp is expected to shine even though the player left.
        lamp.debug = true;
        PlayerLoop.Frame(0.02f);
        Assert.Equal(lamp.lightColor, Shader.GetGlobalColor("_TestColor"));
    }

    [Fact]
    public void SkyboxTintRunsInEditModeOnceTheMaterialIsSet() {
        Application.isPlaying = false;
        var sky = new GameObject("Sky").AddComponent<SkyboxManager>();
        sky.skyColor = Color.red;
        sky.skyIntensity = 2;
        PlayerLoop.Frame(0.02f);

        sky.skyMat = new Material();
        PlayerLoop.Frame(0.02f);
        // Once skyMat is set, the next edit-mode frame writes the colour and intensity into it.
        Assert.Equal(Color.red, sky.skyMat.GetColor("_Color"));
        Assert.Equal(2f, sky.skyMat.GetFloat("_Intensity"));
    }

    [Fact]
    public void TailSwaysOnCopiesOfEveryMaterialButTheFirst() {
        var tail = new GameObject("Tail");
        var skin = tail.AddComponent<SkinnedMeshRenderer>();
        var shared = new[] { new Material(), new Material() };
        skin.sharedMaterials = shared;
        tail.AddComponent<TailController>().rotationStrength = 2;
        // The lagging point starts at (0, 0, -0.5) and turns half way (2/3 s * 0.25 * 3) to the target (0, 0.5, 0).
        PlayerLoop.Frame(2 / 3f);

        // By now the renderer has swapped in its own copies, so sharedMaterials[1] is that copy
        // rather than the array that was handed in.
        var copy = skin.sharedMaterials[1];
        Assert.NotSame(shared[1], copy);
        Near(new Vector4(0, 0.35355f, -0.35355f, 0), copy.GetVector("_TailPos"));
        Assert.Equal(45, copy.GetFloat("_TailRot"), 3);
        Assert.Equal(2f, copy.GetFloat("_TailRotStr"));
        // The shared original is expected to keep the starting (0, 0, -0.5) and a _TailRotStr of
        // 0. The first material is expected to have neither property set.
        Assert.Equal(new Vector4(0, 0, -0.5f, 0), shared[1].GetVector("_TailPos"));
        Assert.Equal(0f, shared[1].GetFloat("_TailRotStr"));
        Assert.Equal(0f, skin.sharedMaterials[0].GetFloat("_TailRotStr"));
        Assert.Equal(new Vector4(), skin.sharedMaterials[0].GetVector("_TailPos"));
    }

    [Fact]
    public void LightFadesWithCameraDistanceAndDiesBelowKillIntensity() {
        var lamp = new GameObject("Lamp");
        var light = lamp.AddComponent<Light>();
        light.intensity = 4;
        var killer = lamp.AddComponent<LightKiller>();
        // Without a camera tagged MainCamera, Camera.main is null, and the intensity is expected
        // to stay 4.
        PlayerLoop.Frame(0.02f);
        Assert.Equal(4f, light.intensity);

        var camera = new GameObject("Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, 20);
        PlayerLoop.Frame(0.02f);
        // The lamp is at the origin and the camera 20 units away. The intensity is expected to be
        // 2, the light on and its shadows Soft.
        Assert.Equal(2f, light.intensity);
        Assert.True(light.enabled);
        Assert.Equal(LightShadows.Soft, light.shadows);

        killer.killIntensity = 2.5f;
        // A killIntensity of 2.5 is above the current 2, so the light is expected to be turned off
        // with its shadows set to None.
        PlayerLoop.Frame(0.02f);
        Assert.False(light.enabled);
        Assert.Equal(LightShadows.None, light.shadows);

        camera.transform.position = new Vector3(0, 0, 17.5f);
        // At 17.5 units the expected intensity is 3, above 2.5, so the light comes back on.
        PlayerLoop.Frame(0.02f);
        Assert.Equal(3f, light.intensity);
        Assert.True(light.enabled);
    }

    [Fact]
    public void PowerSpotLightCopiesTheLightAtAwake() {
        var spot = new GameObject("Spot");
        var light = spot.AddComponent<Light>();
        light.intensity = 3;
        light.color = Color.red;
        // The object is active, so Awake runs inside AddComponent and copies the light's values
        // there. The later change to 5 must not show.
        var power = spot.AddComponent<SpotLightUsePower>();
        light.intensity = 5;

        Assert.Equal(3f, power.currentIntensity);
        Assert.Equal(Color.red, power.currentColor);
    }

    [Fact]
    public void FlickeringLightBlendsItsColourAndFlickersWhenTheTimerRunsOut() {
        var go = new GameObject("Flicker");
        var light = go.AddComponent<Light>();
        light.color = Color.black;
        var flicker = go.AddComponent<FlickeringSpotLight>();
        flicker.targetColor = Color.white;
        flicker.progress = 0.5f;
        flicker.rate = flicker.secondRate = 1;
        flicker.probability = -1;
        flicker.MinTime = flicker.MaxTime = 2;
        // The Animator is there without being added. AddComponent adds the types named by
        // RequireComponent first.
        var animator = go.GetComponent<Animator>();

        // A 1 s frame with progress 0.5 is expected to give the halfway colour between black and
        // white. A probability of -1 is expected to give the A_Flickering state, at a speed
        // between 5 and 9.
        PlayerLoop.Frame(1);
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f), light.color);
        Assert.Equal("A_Flickering", animator.playedState);
        Assert.InRange(animator.speed, 5, 9);

        // Raising the probability to 10 is expected to keep A_Flickering over the next two frames.
        flicker.probability = 10;
        PlayerLoop.Frame(1);
        PlayerLoop.Frame(1);
        Assert.Equal("A_Flickering", animator.playedState);

        // A progress of 3 is expected to switch to A_FlickeringTwice and to give the full target
        // colour, white.
        flicker.progress = 3;
        PlayerLoop.Frame(1);
        Assert.Equal("A_FlickeringTwice", animator.playedState);
        Assert.Equal(Color.white, light.color);
    }

    [Fact]
    public void EnvironmentLightFollowsTheDayNightBlend() {
        // A point light stays in the scene next to the directional sun.
        new GameObject("Lamp").AddComponent<Light>();
        var sun = new GameObject("Sun").AddComponent<Light>();
        sun.type = LightType.Directional;
        var environment = new GameObject("Environment").AddComponent<EnvironmentManager>();
        environment.testGradient = new Gradient();
        // ArtService.GetDayNightProgress would report this debug value, 0.8, for the scene.
        environment.debug = 0.8f;
        environment.dayLightIntensity = 1;
        environment.nightLightIntensity = 0.5f;
        environment.colorA = Color.red;
        environment.colorB = Color.black;
        environment.colorC = Color.white;

        PlayerLoop.Frame(0.02f);
        Assert.Equal(Color.white, sun.color);
        // 0.6 matches 1 + (0.5 − 1) × 0.8: the day intensity moved 0.8 of the way toward the night
        // intensity.
        Assert.Equal(0.6f, sun.intensity, 4);

        PlayerLoop.Frame(0.02f);
        Near(new Color(0.5f, 0.5f, 0.5f), sun.color);
    }

    [Fact]
    public void BloomBlendsFromDayToNight() {
        var bloom = ScriptableObject.CreateInstance<Bloom>();
        var profile = ScriptableObject.CreateInstance<VolumeProfile>();
        profile.components.Add(bloom);
        var volume = new GameObject("Volume").AddComponent<Volume>();
        volume.sharedProfile = profile;
        var colours = new Gradient();
        colours.SetKeys(new[] { new GradientColorKey { color = Color.black }, new GradientColorKey { color = Color.white, time = 1 } }, new[] { new GradientAlphaKey { alpha = 1 } });
        var advanced = Build<AdvancedBloom>(b => {
            b.myVolume = volume;
            b.bloomColor = colours;
            b.DayProfile = new AdvancedBloom.BloomProfile();
            // The day profile keeps the defaults of BloomProfile. The expected midpoint values
            // therefore also depend on those defaults, not only on the night values set here.
            b.NightProfile = new AdvancedBloom.BloomProfile { threshold = 0.4f, intensity = 1, scatter = 0.2f };
        });
        PlayerLoop.Frame(0.02f);

        advanced.Blending(0.5f);
        // Halfway along the black-to-white gradient, each of r, g and b is 0 + (1 − 0) × 0.5 =
        // 0.5, with alpha 1 from the single key.
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f), bloom.tint.value);
        Assert.Equal(0.6f, bloom.threshold.value, 4);
        Assert.Equal(2f, bloom.intensity.value, 4);
        Assert.Equal(0.5f, bloom.scatter.value, 4);

        // blendBloomValueByTime is expected to move the tint only: it becomes white while the
        // threshold stays at 0.6.
        advanced.blendBloomValueByTime(1);
        Assert.Equal(Color.white, bloom.tint.value);
        Assert.Equal(0.6f, bloom.threshold.value, 4);
    }

    [Fact]
    public void CameraDistanceBlendsWhileTheDetectorIsInTheZone() {
        var player = new GameObject("Player") { tag = "player" };
        new GameObject("Brain").AddComponent<CinemachineBrain>();
        var virtualCamera = new GameObject("Virtual Camera");
        virtualCamera.AddComponent<CinemachineVirtualCamera>();
        var framing = virtualCamera.AddComponent<CinemachineFramingTransposer>();
        var zone = new GameObject("Zone").AddComponent<DistanceCameraBlending>();
        // The zone's SphereCollider was added through RequireComponent. Its radius of 10 sets the
        // outer edge of the blend.
        zone.GetComponent<SphereCollider>().radius = 10;
        zone.targetCameraDistance = 4;
        zone.minTransformDistance = 2;
        // The detector is tagged player_detector and only sends the trigger messages. It never
        // moves, so the distances that change the camera are those of the player.
        var detector = new GameObject("Detector") { tag = "player_detector" }.AddComponent<SphereCollider>();
        player.transform.position = new Vector3(10, 0, 0);
        PlayerLoop.Frame(0.02f);

        zone.gameObject.SendMessage("OnTriggerEnter", detector);
        PlayerLoop.Frame(0.02f);
        // The player is 10 units from the zone, at its edge, and the framing distance is expected
        // to stay at its starting 10.
        Assert.Equal(10f, framing.m_CameraDistance);

        player.transform.position = new Vector3(6, 0, 0);
        PlayerLoop.Frame(0.02f);
        // The values match a blend from 10 down to targetCameraDistance 4 by InverseLerp(2, 10,
        // d): for d = 6 the fraction is (6 − 2) / 8 = 0.5, and 10 − 6 × 0.5 = 7.
        Assert.Equal(7f, framing.m_CameraDistance);

        player.transform.position = new Vector3(1, 0, 0);
        PlayerLoop.Frame(0.02f);
        // At d = 1, below minTransformDistance 2, the full target distance 4 is expected.
        Assert.Equal(4f, framing.m_CameraDistance);

        zone.gameObject.SendMessage("OnTriggerExit", detector);
        player.transform.position = new Vector3(10, 0, 0);
        PlayerLoop.Frame(0.02f);
        // After the detector leaves, moving the player back to the edge must not change the
        // distance; it stays at 4.
        Assert.Equal(4f, framing.m_CameraDistance);
    }

    [Fact]
    public void PickupSpinsAndBobs() {
        var pickup = new GameObject("Pickup").AddComponent<FloatingObject>();
        pickup.degreesPerSecond = 180;
        pickup.transform.position = new Vector3(1, 2, 3);

        PlayerLoop.Frame(0.5f);
        Near(new Vector3(1, 2.5f, 3), pickup.transform.position);
        Near(new Vector3(1, 0, 0), pickup.transform.forward);

        // After one second in all, forward has turned 180° to (0, 0, -1), and the height is
        // expected back at 2.
        PlayerLoop.Frame(0.5f);
        Near(new Vector3(1, 2, 3), pickup.transform.position);
        Near(new Vector3(0, 0, -1), pickup.transform.forward);
    }

    [Fact]
    public void ParticleEffectIsDestroyedAfterItsLifetime() {
        var effect = new GameObject("Sparks");
        var particles = effect.AddComponent<ParticleSystem>();
        particles.main.duration = 2;
        particles.main.startLifetimeMultiplier = 1;
        effect.AddComponent<AutoDestroyPS>();

        // A delayed Destroy is due at fixedTime + t and runs at the end of the first Frame that
        // reaches it. With 1 s frames, the effect is expected alive at fixedTime 2 and gone at 3.
        // The implicit bool reads false once it is destroyed.
        PlayerLoop.Frame(1);
        PlayerLoop.Frame(1);
        Assert.True(effect);
        PlayerLoop.Frame(1);
        Assert.False(effect);
    }

    [Fact]
    public void EditorOnlyObjectIsHiddenInPlayMode() {
        var marker = new GameObject("Marker");
        marker.AddComponent<DisableWhenPlaying>();
        // No frame runs. Awake inside AddComponent is expected to hide the object in play mode and
        // to leave it shown when Application.isPlaying is false.
        Assert.False(marker.activeSelf);

        Application.isPlaying = false;
        var editorMarker = new GameObject("Editor Marker");
        editorMarker.AddComponent<DisableWhenPlaying>();
        Assert.True(editorMarker.activeSelf);
    }

    [Fact]
    public void SimpleSwitchShowsAndHidesItsObjects() {
        var lamp = new GameObject("Lamp");
        var sign = new GameObject("Sign");
        sign.SetActive(false);
        var power = new GameObject("Switch").AddComponent<EnabledByTuningOnAndOff>();
        power.gameObjects = new[] { lamp, sign };

        // Each call flips statues and sets every listed object to the new value, whatever its
        // earlier state. The inactive sign and the active lamp both end up active.
        power.ChangeStatues();
        Assert.True(power.statues);
        Assert.True(lamp.activeSelf && sign.activeSelf);

        power.ChangeStatues();
        Assert.False(lamp.activeSelf || sign.activeSelf);
    }

    [Fact]
    public void PowerSwitchDrivesObjectsAnimationAndSound() {
        PowerObject Target(bool loop) {
            var go = new GameObject("Target");
            go.AddComponent<Animation>();
            go.AddComponent<AudioSource>();
            return new PowerObject {
                gameObject = go, hideGameObject = loop, playAnimation = true, animationLoop = loop,
                animClip = new AnimationClip { name = "Open" }, playSounds = true, soundsLoop = loop, audioClip = new AudioClip()
            };
        }
        // The looping target is also hidden and shown; the other plays once and stays in view.
        var looping = Target(true);
        var once = Target(false);
        looping.gameObject.SetActive(false);
        var power = new GameObject("Switch").AddComponent<EnabledByTuningOnAndOff_New>();
        power.gameObjects = new[] { looping, once };

        power.ChangeStatues();
        foreach (var (target, wrap) in new[] { (looping, WrapMode.Loop), (once, WrapMode.Once) }) {
            var animation = target.gameObject.GetComponent<Animation>();
            var audio = target.gameObject.GetComponent<AudioSource>();
            Assert.True(target.gameObject.activeSelf);
            Assert.True(animation.isPlaying);
            Assert.Equal(wrap, animation.wrapMode);
            Assert.True(audio.isPlaying);
            Assert.Same(target.audioClip, audio.clip);
            Assert.Equal(target.soundsLoop, audio.loop);
        }

        // Switching off is expected to stop every animation and sound. It hides only the target
        // marked hideGameObject.
        power.ChangeStatues();
        Assert.False(looping.gameObject.activeSelf);
        Assert.True(once.gameObject.activeSelf);
        foreach (var target in new[] { looping, once }) {
            Assert.False(target.gameObject.GetComponent<Animation>().isPlaying);
            Assert.False(target.gameObject.GetComponent<AudioSource>().isPlaying);
        }
    }

    [Fact]
    public void WeatherChangeReachesSubscribersAndANewHandlerReplacesTheOld() {
        var listener = ScriptableObject.CreateInstance<Map_EventListener>();
        listener.changeWeatherDutation = 2.5f;
        var first = new GameObject("Handler").AddComponent<Map_EventHandler>();
        // The listener is assigned after AddComponent, so after the handler's Awake.
        first.listener = listener;
        float heard = 0;
        Map_EventHandler.instance.listener.OnWeatherChange += duration => heard = duration;
        // WeatherChange is expected to pass changeWeatherDutation, 2.5, to each OnWeatherChange
        // subscriber.
        Map_EventHandler.instance.listener.WeatherChange();
        Assert.Equal(2.5f, heard);

        var second = new GameObject("Next Handler").AddComponent<Map_EventHandler>();
        Assert.Same(second, Map_EventHandler.instance);
        // Destroying either the component or its object marks the component dead, so the implicit
        // bool reads false either way.
        Assert.False(first);
    }

    [Fact]
    public void MapManagerIsTheSceneInstance() {
        var manager = new GameObject("Map").AddComponent<Map_Manager>();
        manager.hasPower = true;

        // Instance is expected to be set as the manager wakes inside AddComponent.
        Assert.Same(manager, Map_Manager.Instance);
        Assert.True(Map_Manager.Instance.hasPower);
    }

    [Fact]
    public void ArrayTextureControllerSurvivesSceneLoadsAndKeepsAffectors() {
        var first = new GameObject("Array Texture").AddComponent<ArrayTextureController>();
        var copy = new GameObject("Array Texture Copy").AddComponent<ArrayTextureController>();
        var scenery = new GameObject("Scenery");
        // The second controller is expected to destroy its own object while waking.
        Assert.False(copy.gameObject);

        SceneManager.LoadScene("Next");
        Assert.True(first);
        Assert.False(scenery);
        Assert.Same(first, ArrayTextureController.instance);

        var affector = new GameObject("Affector").transform;
        // The static AddAffector and RemoveAffector are expected to act on the list of the
        // surviving instance.
        ArrayTextureController.AddAffector(affector);
        Assert.Contains(affector, first.affectors);
        ArrayTextureController.RemoveAffector(affector);
        Assert.DoesNotContain(affector, first.affectors);
    }

    [Fact]
    public void SharedPositionsGetOneSmoothNormal() {
        var mesh = new Mesh {
            vertices = new[] { new Vector3(0, 0, 0), new Vector3(0, 0, 0), new Vector3(1, 0, 0) },
            normals = new[] { new Vector3(1, 0, 0), new Vector3(0, 1, 0), new Vector3(0, 0, 2) }
        };
        float half = MathF.Sqrt(0.5f);

        // Vertices 0 and 1 share the position (0, 0, 0). Their normals (1, 0, 0) and (0, 1, 0) sum
        // to (1, 1, 0), which normalises to (√½, √½, 0) for both. Vertex 2 is alone and is
        // expected to keep (0, 0, 2) unnormalised. The result goes to UV channel 3.
        mesh.SetSmoothNormalsToUVs(3);
        var uvs = new List<Vector3>();
        // GetUVs clears the list and then fills it from the channel.
        mesh.GetUVs(3, uvs);
        Near(new Vector3(half, half, 0), uvs[0]);
        Near(new Vector3(half, half, 0), uvs[1]);
        Assert.Equal(new Vector3(0, 0, 2), uvs[2]);

        mesh.SetSmoothNormalsToTangent();
        // The smoothed normal is expected in xyz of the tangent, with w 1.
        Near(new Vector4(half, half, 0, 1), mesh.tangents[1]);

        mesh.SetSmoothNormalsToNormal();
        Near(new Vector3(half, half, 0), mesh.normals[0]);
    }
}
