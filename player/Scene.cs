// The gameplay scene, built in code as the scene file would hold it: the objects every level
// shares, and helpers for the level roots in Levels.cs.
using System;
using System.Collections.Generic;
using com.ootii.Cameras;
using DG.Tweening;
using RootMotion.FinalIK;
using SWS;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace GymPlayer
{
    public static partial class Scene
    {
        /// <summary>
        /// These fields are set in BuildAll and copied into every MissionAI by Ai, so they must
        /// exist before the level builders run.
        /// </summary>
        static GameObject player, canvas, carControls, thirdPersonControls;
        static CameraController ootiCam;
        /// <summary>
        /// Build sets this from Preferences; Level7 reads it to decide whether to seat the player
        /// in the car.
        /// </summary>
        static int level;

        public static void Build()
        {
            level = Preferences.Instance.Level;
            // BuildAll is handed to the engine rather than called directly.
            Engine.LoadScene(BuildAll);
        }

        static void BuildAll()
        {
            BuildSdk();
            // The camera, control panels and player are created before the level loop because Ai
            // copies them into each mission's MissionAI.
            GameObject cam = New("OotiCam", null, 0, 5, -20);
            cam.tag = "MainCamera";
            cam.AddComponent<Camera>();
            ootiCam = cam.AddComponent<CameraController>();
            ootiCam.Motors = new List<CameraMotor> { new CameraMotor(), new CameraMotor() };
            New("HudManager", null).AddComponent<bl_HudManager>();
            canvas = UI("Canvas", null);
            carControls = UI("CarControls", canvas, false);
            thirdPersonControls = UI("ThirdPersonControls", canvas, false);
            MissionUI missionUI = New("MissionUI", null).AddComponent<MissionUI>();
            missionUI.panelMission = UI("panelMission", canvas, false);

            // The "User" tag is what the Level1 and Level3 triggers match.
            player = New("Player", null, 0, 1, -10);
            player.tag = "User";
            player.AddComponent<Rigidbody>();
            Box(player, 1, 2, 1);
            player.AddComponent<FullBodyBipedIK>();
            New("Target", player.transform, 0, 0, 1);

            var levels = new Action<Transform>[] { Level1, Level2, Level3, Level4, Level5, Level6, Level7, Level8, Level9, Level10 };
            LevelManager levelManager = New("LevelManager", null).AddComponent<LevelManager>();
            levelManager.Levels = new GameObject[levels.Length];
            for (int i = 0; i < levels.Length; i++)
            {
                // Each root starts inactive, and index i holds level i+1: Levels[0] is Level1.
                levelManager.Levels[i] = New("Level" + (i + 1), null, 0, 0, 0, false);
                levels[i](levelManager.Levels[i].transform);
            }

            GameManager gm = New("GameManager", null).AddComponent<GameManager>();
            gm.AllPanelEase = Ease.OutBack;
            gm.pnGamePlay = UI("pnGamePlay", canvas);
            // Panel creates each dialog inactive and at zero scale.
            gm.pnPause = Panel("pnPause");
            UI("btn_resume", gm.pnPause).AddComponent<Button>();
            gm.pnGameOver = Panel("pnGameOver");
            gm.pnLevelComplete = Panel("pnLevelComplete");
            GameObject row = UI("ButtonRow", gm.pnLevelComplete);
            foreach (string b in new[] { "MainMenuButton", "ReplayButton", "NextButton" }) UI(b, row).AddComponent<Button>();
            // The three buttons are laid out at x -300, 0 and 300, and child 2, NextButton, is
            // handed to the GameManager.
            for (int i = 0; i < 3; i++) row.transform.GetChild(i).localPosition = new Vector3(-300 + 300 * i, 0, 0);
            gm.nextButton = row.transform.GetChild(2).gameObject;
            gm.pnPleaseWait = UI("pnPleaseWait", canvas);
            gm.Fade = UI("Fade", canvas).AddComponent<Image>();
            gm.Fade.color = Color.black;
        }

        // The ad SDK with its cross-promotion prefab and three ad sequences: 1 at a level's start,
        // 2 at pause, level complete and game over. Rewarded video has no unit id here, so it never
        // loads and sequence 2 falls over to the interstitial, then to the cross-promotion.
        static void BuildSdk()
        {
            GameObject promo = New("ZalrefenCrossPromo", null);
            promo.AddComponent<CrossPromo>();
            UI("CrossPromoScreen", promo, false);
            // The promo object, with its inactive screen, is registered as a prefab before the SDK
            // receives it.
            Engine.MakePrefab(promo);
            ZalrefenSdk sdk = New("ZalrefenSdk", null).AddComponent<ZalrefenSdk>();
            sdk.ZalrefenCrossPromo = promo;
            sdk.admobBanner = sdk.admobNative = true;
            sdk.gpMoreFunURL = "https://play.google.com/store/apps/developer?id=builder.games";
            sdk.gpAdmobBannerID = "banner-unit";
            sdk.gpAdmobNativeID = "native-unit";
            sdk.gpAdmobInterstitialID = "interstitial-unit";
            sdk.gpAdmobHouseInterstitialID = "house-unit";
            sdk.adSequences = new[]
            {
                new AdSequence { adSequence = new[] { AdNetwork.EMPTY } },
                new AdSequence { adSequence = new[] { AdNetwork.ADMOBINTERSTITIAL }, failOver = AdNetwork.SABLOINTERSTITIAL },
                new AdSequence { adSequence = new[] { AdNetwork.ADMOBREWARDEDVIDEO, AdNetwork.ADMOBHOUSEINTERSTITIAL },
                    failOver = AdNetwork.ADMOBINTERSTITIAL, failOver2 = AdNetwork.SABLOINTERSTITIAL },
            };
        }

        static MissionAI Ai(Transform root, Mission mission)
        {
            MissionAI ai = New("MissionAI", root).AddComponent<MissionAI>();
            ai.mission = mission;
            ai.OnStart = new UnityEvent();
            ai.OotiCam = ootiCam;
            ai.CarControls = carControls;
            ai.ThirdPersonControls = thirdPersonControls;
            ai.ThirdPerson = player;
            return ai;
        }

        static void Stage() { GameManager.Instance.Stage(); }

        /// <summary>
        /// The parent may be a Transform or a GameObject; anything else, including null, leaves the
        /// object at scene root.
        /// </summary>
        static GameObject New(string name, object parent, float x = 0, float y = 0, float z = 0, bool active = true, params Type[] types)
        {
            var go = new GameObject(name, types);
            go.transform.SetParent(parent as Transform ?? (parent as GameObject)?.transform, false);
            // The position is set after parenting with worldPositionStays false, so x, y and z are
            // local to the parent.
            go.transform.localPosition = new Vector3(x, y, z);
            go.SetActive(active);
            return go;
        }

        static GameObject UI(string name, object parent, bool active = true)
        {
            // A null parent falls back to the canvas, and the RectTransform is added when the
            // object is created.
            return New(name, parent ?? canvas, 0, 0, 0, active, typeof(RectTransform));
        }

        static GameObject Panel(string name)
        {
            GameObject panel = UI(name, canvas, false);
            panel.transform.localScale = Vector3.zero;
            return panel;
        }

        static T Add<T>(object parent, string name, bool active = true) where T : Component
        {
            // UnityEngine.UI types (Text, Image, Button) get a UI object; types such as Camera,
            // Animator and ParticleSystem get a plain object.
            return (typeof(T).Namespace == "UnityEngine.UI" ? UI(name, parent, active) : New(name, parent, 0, 0, 0, active)).AddComponent<T>();
        }

        static BoxCollider Box(GameObject go, float x, float y, float z, bool trigger = false)
        {
            // An existing BoxCollider is reused, so calling Box twice resizes it instead of adding
            // a second collider.
            BoxCollider box = go.GetComponent<BoxCollider>() ?? go.AddComponent<BoxCollider>();
            box.size = new Vector3(x, y, z);
            box.isTrigger = trigger;
            return box;
        }

        static GameObject Hud(GameObject go)
        {
            go.AddComponent<bl_Hud>();
            return go;
        }

        static GameObject[] Cams(Transform root, string prefix, int count)
        {
            var cams = new GameObject[count];
            // The cameras are named prefix0 to prefix(count-1), and each starts inactive.
            for (int i = 0; i < count; i++) cams[i] = Add<Camera>(root, prefix + i, false).gameObject;
            return cams;
        }

        // A trigger that runs its action when an object of the tag, or the target object, enters it.
        static GameObject Trigger(string name, Transform root, Vector3 at, float size, string tag, GameObject target, UnityAction action)
        {
            GameObject go = New(name, root, at.x, at.y, at.z);
            Box(go, size, size, size, true);
            var t = go.AddComponent<DoActionOnTriggerObject>();
            t.TriggerObjectTag = tag;
            t.TriggerTargeObject = target;
            // DoAction gets a fresh UnityEvent, so the action passed in is its only listener.
            t.AutoDisable = true;
            t.DoAction = new UnityEvent();
            t.DoAction.AddListener(action);
            return go;
        }

        // A vehicle tagged "Vehicle": a body the car controller drives, and four wheels that turn.
        static GameObject Vehicle(string name, Transform root, float z, bool canControl)
        {
            GameObject car = New(name, root, 0, 1, z);
            car.tag = "Vehicle";
            car.AddComponent<Rigidbody>();
            Box(car, 2, 2, 4);
            car.AddComponent<RCC_CarControllerV3>().canControl = canControl;
            // Wheels 0 and 1 sit at x -1 and wheels 2 and 3 at x 1; even indices are at z 1.5 and
            // odd at z -1.5. So Wheel0 is at (-1,-0.5,1.5) and Wheel3 at (1,-0.5,-1.5).
            for (int i = 0; i < 4; i++) New("Wheel" + i, car, i < 2 ? -1 : 1, -0.5f, i % 2 == 0 ? 1.5f : -1.5f).AddComponent<WheelMover>().X = true;
            return car;
        }

        // A character that walks its waypoints once something starts it.
        static splineMove Walker(GameObject go, Transform root, params Vector3[] points)
        {
            splineMove move = go.AddComponent<splineMove>();
            move.speed = 2;
            // Each point becomes its own waypoint object under the root, and all of them share the
            // name go.name + "Waypoint".
            move.waypoints = Array.ConvertAll(points, p => New(go.name + "Waypoint", root, p.x, p.y, p.z).transform);
            return move;
        }

        static Texture2D Texture(GameObject go, int size, Color color)
        {
            var tex = new Texture2D(size, size);
            var pixels = new Color[size * size];
            // All size×size pixels get the same colour, so the texture is one flat colour.
            for (int i = 0; i < pixels.Length; i++) pixels[i] = color;
            tex.SetPixels(pixels);
            go.AddComponent<MeshRenderer>().material = new Material { mainTexture = tex };
            go.AddComponent<MeshCollider>();
            return tex;
        }
    }
}
