// The ten level roots of the gameplay scene, each wired as MissionAI's stages for its mission expect.
using DG.Tweening;
using RootMotion.FinalIK;
using UnityEngine;
using UnityEngine.UI;

namespace GymPlayer
{
    public static partial class Scene
    {
        // Intro cameras and dialogue; walk to the trailer's door, drive the trailer to the destination.
        static void Level1(Transform root)
        {
            // Vehicle places the trailer at local (0,1,10) with canControl false. Hud gives it a
            // HUD marker. The TrailerDoor trigger is parented to the trailer, 2 units to its left,
            // so it travels with it. It fires Stage when an object tagged "User" enters, and the
            // shared Player carries that tag.
            GameObject trailer = Hud(Vehicle("Trailer", root, 10, false));
            Trigger("TrailerDoor", trailer.transform, new Vector3(-2, 0, 0), 2, "User", null, Stage);
            // The barrier sits at z 5. The trailer starts at z 10 and the destination is at z 60,
            // so the barrier lies on the side away from the destination. Its box is solid, not a
            // trigger, so a collision is what reports the contact.
            GameObject barrier = New("Barrier", root, 0, 1, 5);
            var crash = barrier.AddComponent<OnCollisionAction>();
            Box(barrier, 6, 2, 1);
            crash.useTag = true;
            crash.otherTags = new[] { "Vehicle" };
            // A new UnityEvent is assigned before AddListener, so GameOver is the event's only
            // listener. The tag filter limits it to objects tagged "Vehicle", which is the tag
            // Vehicle gives the trailer.
            crash.On_Collision = new UnityEngine.Events.UnityEvent();
            crash.On_Collision.AddListener(() => GameManager.Instance.GameOver());
            // Ai creates the MissionAI under this root and fills in the shared player, cameras and
            // control panels. The lines that follow set only the fields Mission1 uses.
            MissionAI ai = Ai(root, Mission.Mission1);
            ai.GymTrainer = New("GymTrainer", root, 2, 0, -8);
            // Cams creates three disabled cameras named Level1Cam0 to Level1Cam2.
            ai.Level1Cams = Cams(root, "Level1Cam", 3);
            ai.ConversationPanel = UI("ConversationPanel", root, false);
            // Text lives in the UnityEngine.UI namespace, so Add routes it through UI. Both text
            // boxes therefore get RectTransforms and sit under the inactive panel.
            ai.TextBox = Add<Text>(ai.ConversationPanel, "TextBox");
            ai.TextBox2 = Add<Text>(ai.ConversationPanel, "TextBox2");
            ai.Trailer = trailer;
            // The trigger has no tag, only a target, so it fires Stage only when the trailer
            // itself enters the 6-unit cube at z 60. It is deactivated at once, so it cannot fire
            // until something enables it.
            ai.Destination = Hud(Trigger("Destination", root, new Vector3(0, 1, 60), 6, null, trailer, Stage));
            ai.Destination.SetActive(false);
        }

        // The tower crane carries four rods from the pick location to their destinations.
        static void Level2(Transform root)
        {
            // The welder gets two waypoints, at z 8 and z -8, but Walker does not start the walk.
            // The only start shown is welding.StartMoving, which is hooked to OnStart at the end
            // of this method.
            GameObject welder = New("Welder", root, 8, 0, 8);
            welder.AddComponent<Animator>();
            Walker(welder, root, new Vector3(8, 0, 8), new Vector3(8, 0, -8));
            Level2AiPerson welding = welder.AddComponent<Level2AiPerson>();
            welding.Weldparticles = New("WeldParticles", welder, 0, 0, 0, false);

            // The chain is TowerCrane, then Jib at height 10, then Trolley 3 units out, then Rope.
            // The trolley therefore sits at (0,10,3) under the root. The hook is a separate root
            // child at (0,2,3), 8 units straight below the trolley, which matches the rope's y
            // scale of 8.
            GameObject crane = New("TowerCrane", root);
            GameObject jib = New("Jib", crane, 0, 10, 0);
            GameObject trolley = New("Trolley", jib, 0, 0, 3);
            GameObject rope = New("Rope", trolley);
            rope.transform.localScale = new Vector3(1, 8, 1);
            GameObject hook = New("Hook", root, 0, 2, 3);
            HookPick pick = hook.AddComponent<HookPick>();
            // The tag string matches the "Rod" tag set on each rod below.
            pick.tagsToBePicked = "Rod";
            CranController controller = crane.AddComponent<CranController>();
            controller.rotatPart = jib.transform;
            controller.scrollPart = trolley.transform;
            // The rotation limits (-180 to 180) and rope-extension limits (2 to 9.5) are plain
            // numbers handed to the controller.
            controller.minRotatePart = -180;
            controller.maxRotatePart = 180;
            controller.minRopExtension = 2;
            controller.maxRopExtension = 9.5f;
            controller.rope = rope;
            controller.hook = hook;
            // HookPosition is a child of the rope, so the rope's y scale of 8 applies to its local
            // y of -1. That places it 8 units below the trolley, at y 2, the same height as the
            // hook.
            controller.hookPosition = New("HookPosition", rope, 0, -1, 0).transform;

            // All four rods start at (0,1,3), the same spot as PickLocation. Only Rod1 is active
            // (i == 0). The slots of pickAbles follow rod order.
            pick.pickAbles = new GameObject[4];
            for (int i = 0; i < 4; i++)
            {
                GameObject rod = New("Rod" + (i + 1), root, 0, 1, 3, i == 0);
                rod.tag = "Rod";
                rod.AddComponent<Rigidbody>().isKinematic = true;
                Box(rod, 0.5f, 0.5f, 2);
                pick.pickAbles[i] = rod;
            }
            MissionAI ai = Ai(root, Mission.Mission2);
            // PickLocation has no tag, only the hook as target, so only the hook entering calls
            // MiddleStage(true).
            ai.PickLocation = Hud(Trigger("PickLocation", root, new Vector3(0, 1, 3), 2, null, hook, () => GameManager.Instance.MiddleStage(true)));
            Vector3[] places = { new Vector3(3, 1, 0), new Vector3(-3, 1, 0), new Vector3(5, 1, 0), new Vector3(-5, 1, 0) };
            ai.AllRodDestinations = new GameObject[4];
            // Only RodDestination1 starts active. Each destination is a 2-unit trigger with
            // HookDetach. Its DetachEvent runs its listeners in the order they are added:
            // MiddleStage(false) first, then pick.ActiveNextPickAble, then welding.ShowAnimation.
            for (int i = 0; i < 4; i++)
            {
                GameObject place = Hud(New("RodDestination" + (i + 1), root, places[i].x, places[i].y, places[i].z, i == 0));
                Box(place, 2, 2, 2, true);
                HookDetach detach = place.AddComponent<HookDetach>();
                detach.DeactivateSelf = true;
                detach.DetachEvent = new UnityEngine.Events.UnityEvent();
                detach.DetachEvent.AddListener(() => GameManager.Instance.MiddleStage(false));
                detach.DetachEvent.AddListener(pick.ActiveNextPickAble);
                detach.DetachEvent.AddListener(welding.ShowAnimation);
                ai.AllRodDestinations[i] = place;
            }
            ai.CraneHook = hook;
            // The crane controls panel is parented to the level root rather than the canvas, and
            // it starts inactive.
            ai.CraneControls = UI("CraneControls", root, false);
            ai.Level2Ai = welding;
            ai.OnStart.AddListener(welding.StartMoving);
        }

        // Walk to the cement mixer; also the pallet jack, the mobile crane and the rope crane.
        static void Level3(Transform root)
        {
            MissionAI ai = Ai(root, Mission.Mission3);
            ai.MixtureParticles = New("MixtureParticles", root, 0, 1, 22);
            // This 4-unit trigger at z 20 fires Stage when the "User"-tagged player walks in.
            ai.Destination = Hud(Trigger("Destination", root, new Vector3(0, 1, 20), 4, "User", null, Stage));
            // The camera sits at (0,3,14) and the mixer at local (0,-2,6) under it, so the mixer
            // lands at (0,1,20), the Destination's spot. Because the mixer is under the inactive
            // camera, it stays hidden until the camera object is enabled.
            ai.Level3Camera = New("Level3Camera", root, 0, 3, 14, false);
            ai.Level3Camera.AddComponent<Camera>();
            Mixture mixer = New("CementMixer", ai.Level3Camera, 0, -2, 6).AddComponent<Mixture>();
            mixer.body = New("MixerBody", mixer).transform;
            mixer.body2 = New("MixerDrum", mixer.body).transform;
            mixer.body3 = New("MixerChute", mixer.body, 0.05f, 0.8f, -1.2f).transform;
            // Only the On button starts active; the Off and Unload buttons start inactive.
            mixer.onbtn = Add<Button>(ai.Level3Camera, "MixerOnButton");
            mixer.offbtn = Add<Button>(ai.Level3Camera, "MixerOffButton", false);
            mixer.unloadbtn = Add<Button>(ai.Level3Camera, "MixerUnloadButton", false);
            mixer.particle = Add<ParticleSystem>(mixer.body, "Cement");
            mixer.minBody = -30;
            // The stage button gets a Button but no listener is added here.
            UI("StageButton", ai.Level3Camera).AddComponent<Button>();

            // The jack has a non-kinematic Rigidbody, unlike the rods and people, so physics can
            // move it.
            GameObject jack = New("PalletJack", root, 20, 0.5f, 0);
            jack.tag = "PalletJack";
            jack.AddComponent<Rigidbody>();
            Box(jack, 1, 1, 2);
            PalletJack pallet = jack.AddComponent<PalletJack>();
            pallet.lifter = New("Forks", jack, 0, 0, 1);
            pallet.hand = New("Handle", jack, 0, 1, -1).transform;
            pallet.maxHand = 1.5f;
            GameObject spot = New("ParkingSpot", root, 20, 0.5f, 10);
            spot.transform.eulerAngles = new Vector3(0, 90, 0);
            // The trigger accepts only "PalletJack"-tagged objects. The lambda captures parking
            // and spot, so Parking receives the spot's transform, which is turned 90° about y.
            OnTriggerAction parking = spot.AddComponent<OnTriggerAction>();
            Box(spot, 2, 2, 2, true);
            parking.useTag = true;
            parking.otherTags = new[] { "PalletJack" };
            parking.otherTransformForParking = jack.transform;
            parking.On_Trigger = new UnityEngine.Events.UnityEvent();
            parking.On_Trigger.AddListener(() => parking.Parking(spot.transform));

            GameObject mobile = New("MobileCrane", root, -20, 0, 0);
            MobileCrane crane = mobile.AddComponent<MobileCrane>();
            // The chain runs Turret (y 1), Boom (y 2), InnerBoom (z 2), CraneRope (z 6), then
            // CraneHookPoint (y 1). With the crane at x -20, the hook point ends at (-20,1,6),
            // exactly where the separate CraneHook starts.
            crane.rotatPart = New("Turret", mobile, 0, 1, 0).transform;
            crane.bigPart = New("Boom", crane.rotatPart, 0, 1, 0).transform;
            crane.innerPart = New("InnerBoom", crane.bigPart, 0, 0, 2).transform;
            crane.rope = New("CraneRope", crane.innerPart, 0, 0, 4).transform;
            crane.hookPos = New("CraneHookPoint", crane.rope, 0, -1, 0).transform;
            crane.hook = New("CraneHook", root, -20, 1, 6).transform;
            crane.maxRotatePart = 90;
            crane.minRotatePart = -90;
            crane.bigPartMin = -60;
            crane.minInnerPart = 2;
            crane.maxOutInnerPart = 5;
            crane.ropeExtensionMinValue = 1;
            crane.ropeExtensionMaxValue = 5;

            GameObject ropeCrane = New("RopeCrane", root, -40, 0, 0);
            MobileCran cran = ropeCrane.AddComponent<MobileCran>();
            // RopePoint ends at (-40,3,0): body at y 1, bow at y 2, rod at y 2, point at y 3. This
            // is the spot where the separate, inactive CranRope with its UltimateRope is placed.
            cran.body = New("CranBody", ropeCrane, 0, 1, 0).transform;
            cran.lBow = New("CranBow", cran.body, 0, 1, 0).transform;
            cran.cranRod = New("CranRod", cran.lBow);
            cran.position = New("RopePoint", cran.cranRod, 0, 1, 0).transform;
            cran.rope = New("CranRope", root, -40, 3, 0, false);
            cran.Rope = cran.rope.AddComponent<UltimateRope>();
            // Unlike the other control panels, this one starts active.
            cran.controls = UI("RopeCraneControls", root);
            cran.minBody = -90;
            cran.maxBody = 90;
            cran.minrod = 1;
            cran.maxrod = 3;
            // These three inputs are given as names; the player's axis command sets an axis by
            // name.
            cran.bodycontroll = "RopeCraneTurn";
            cran.RopeTrollycontroll = "RopeCraneRod";
            cran.ropecontroll = "RopeCraneRope";
            cran.RopeExtensionSpeed = 2;
            cran.RopeShortenSpeed = 0.5f;
        }

        // Drive the mixer truck to the site; the pumps; the filling ends with the stage button.
        static void Level4(Transform root)
        {
            MissionAI ai = Ai(root, Mission.Mission4);
            // The mixer truck cannot be driven (canControl is false). The Site trigger fires Stage
            // when this truck enters at z 50.
            ai.Mixer = Vehicle("MixerTruck", root, 0, false);
            Trigger("Site", root, new Vector3(0, 1, 50), 6, null, ai.Mixer, Stage);
            // The parked mixer and its pour particles wait inactive at the site position.
            ai.Mixer2 = New("ParkedMixer", root, 0, 1, 50, false);
            ai.ParticlesMixer2 = New("PourParticles", ai.Mixer2, 0, 0, 0, false);
            ai.Level4Cams = Cams(root, "Level4Cam", 3);
            // The two pump variants stand at the same spot. Only the plain pump is active, and its
            // PumpArm Animator starts disabled.
            ai.Pumps = new[] { New("Pump", root, 4, 0, 50), New("PumpWithWorker", root, 4, 0, 50, false) };
            Add<Animator>(ai.Pumps[0], "PumpArm").enabled = false;
            // The worker and its PumpController are under the inactive pump variant, so they stay
            // hidden until that pump is enabled.
            GameObject worker = New("PumpWorker", ai.Pumps[1]);
            worker.AddComponent<FullBodyBipedIK>();
            ai.CPump = worker.AddComponent<PumpController>();
            ai.PumpControls = UI("PumpControls", root, false);
            // Six fillings are placed at x 8 to 13. They are active but have zero scale, so they
            // start invisible.
            ai.Filling = new GameObject[6];
            for (int i = 0; i < 6; i++)
            {
                ai.Filling[i] = New("Filling" + (i + 1), root, 8 + i, 0, 50);
                ai.Filling[i].transform.localScale = Vector3.zero;
            }
        }

        // The floor brush paints the floor tiles under Level5Camera.
        static void Level5(Transform root)
        {
            MissionAI ai = Ai(root, Mission.Mission5);
            // Every object in this level is parented under this inactive camera, so enabling the
            // camera object brings in the whole painting setup. OotiCam also carries the
            // MainCamera tag.
            ai.Level5Camera = New("Level5Camera", root, 0, 0, 0, false);
            ai.Level5Camera.tag = "MainCamera";
            ai.Level5Camera.AddComponent<Camera>();
            GameObject tiles = New("FloorTiles", ai.Level5Camera);
            for (int i = 0; i < 5; i++)
            {
                // The tiles sit at x 30, 33, 36, 39 and 42. With a width of 2, this leaves 1-unit
                // gaps. Each tile has its own Material and is tagged "Floor"; the brush is given
                // their parent.
                GameObject tile = New("Tile" + (i + 1), tiles, 30 + 3 * i, 0, 10);
                tile.tag = "Floor";
                Box(tile, 2, 1, 2);
                tile.AddComponent<MeshRenderer>().material = new Material();
            }
            GameObject brush = New("FloorBrush", ai.Level5Camera, 25, 0, 5);
            New("BrushTip", brush);
            PaintingBrush painting = brush.AddComponent<PaintingBrush>();
            painting.parentObject = tiles.transform;
            painting.workPercentValue = Add<Text>(ai.Level5Camera, "WorkPercent");
            painting.workPercentFillImg = Add<Image>(ai.Level5Camera, "WorkFill");
            painting.camTrackPad = UI("CamTrackPad", ai.Level5Camera);
            painting.pointerHand = UI("PointerHand", ai.Level5Camera);

            // The wall painter paints two blue walls; the other two tools paint by tag.
            GameObject wallPainter = New("WallPainter", ai.Level5Camera);
            wallPainter.AddComponent<Animator>();
            painter walls = wallPainter.AddComponent<painter>();
            walls.bColor = new Color(0.8f, 0.5f, 0.2f);
            walls.progressBar = Add<Image>(ai.Level5Camera, "PaintProgress");
            walls.levelComplete = UI("PaintDone", ai.Level5Camera, false);
            string[] names = { "Wall1", "Wall2", "Building", "PaintTarget" };
            for (int i = 0; i < 4; i++)
            {
                // Even indices sit at x -4 and odd at x 4; the first two sit at y 1.5 and the rest
                // at y -3. So Wall1 is at (-4,1.5,10), Wall2 at (4,1.5,10), Building at (-4,-3,10)
                // and PaintTarget at (4,-3,10).
                GameObject wall = New(names[i], ai.Level5Camera, i % 2 == 0 ? -4 : 4, i < 2 ? 1.5f : -3, 10);
                wall.transform.localScale = new Vector3(4, i < 2 ? 4 : 2, 0.1f);
                wall.tag = i == 2 ? "Building" : i == 3 ? "Paintable" : "Untagged";
                // Texture adds a MeshRenderer and MeshCollider. It gives the two walls a 20-pixel
                // blue texture and the other two a 64-pixel white one.
                Texture(wall, i < 2 ? 20 : 64, i < 2 ? Color.blue : Color.white);
            }
            New("WelvetoPainter", ai.Level5Camera).AddComponent<PainterWelveto>();
            // Only PaintTarget carries the "Paintable" tag, so it is the only object this tag
            // matches.
            New("RaycastPainter", ai.Level5Camera).AddComponent<PaintAtRaycast>().TagToMatch = "Paintable";
        }

        // Drive the trailer to the site, then assemble its six parts by drag and drop.
        static void Level6(Transform root)
        {
            MissionAI ai = Ai(root, Mission.Mission6);
            // Unlike Level1's trailer, this truck can be driven (canControl is true).
            ai.Trailer = Vehicle("Truck", root, 0, true);
            Trigger("Site", root, new Vector3(0, 1, 50), 6, null, ai.Trailer, Stage);
            ai.Level6Cams = Cams(root, "Level6Cam", 5);
            ai.DragAndDropAblePanel = UI("AssemblyPanel", root, false);
            // The three arrays are parallel, indexed by part. Part i's button is at (-300,
            // 250-100i), its slot at (200, 250-100i), and its model at x 4+i on the site line z
            // 50.
            DraggableB drag = ai.DragAndDropAblePanel.AddComponent<DraggableB>();
            drag.yellowMaterial = new Material { color = Color.yellow };
            drag.draggableSprite = new GameObject[6];
            drag.dropSprite = new GameObject[6];
            drag.fbx_3DModel = new GameObject[6];
            for (int i = 0; i < 6; i++)
            {
                drag.draggableSprite[i] = Add<Button>(ai.DragAndDropAblePanel, "Part" + (i + 1)).gameObject;
                drag.draggableSprite[i].transform.localPosition = new Vector3(-300, 250 - 100 * i, 0);
                drag.dropSprite[i] = Add<Image>(ai.DragAndDropAblePanel, "Slot" + (i + 1)).gameObject;
                drag.dropSprite[i].AddComponent<DropZoneB>();
                drag.dropSprite[i].transform.localPosition = new Vector3(200, 250 - 100 * i, 0);
                drag.fbx_3DModel[i] = New("Model" + (i + 1), root, 4 + i, 0, 50);
                drag.fbx_3DModel[i].AddComponent<MeshRenderer>().material = new Material();
            }
        }

        // Drive the car to the stop; the builder gets out and meets four walkers.
        static void Level7(Transform root)
        {
            MissionAI ai = Ai(root, Mission.Mission7);
            ai.Car = Vehicle("Car", root, 0, true);
            Trigger("BusStop", root, new Vector3(0, 1, 40), 6, null, ai.Car, Stage);
            // All ten levels are built on every load, so this check moves the player only when
            // level 7 is played. The player is placed at the car's origin and hidden.
            if (level == 7)
            {
                player.transform.SetParent(ai.Car.transform, false);
                player.transform.localPosition = Vector3.zero;
                player.SetActive(false);
            }
            Vector3[] places = { new Vector3(10, 1, 40), new Vector3(-10, 1, 40), new Vector3(10, 1, 60), new Vector3(-10, 1, 60) };
            for (int i = 0; i < 4; i++)
            {
                GameObject walker = New("Walker" + (i + 1), root, places[i].x, places[i].y, places[i].z);
                walker.AddComponent<Animation>();
                // Each walker goes 10 units further along z from its start. It carries a 2-unit
                // trigger box, a HUD Marker child, and a Brochure one unit above it that starts
                // inactive.
                Walker(walker, root, places[i], places[i] + new Vector3(0, 0, 10));
                walker.AddComponent<FullBodyBipedIK>();
                Box(walker, 2, 2, 2, true);
                Hud(New("Marker", walker));
                walker.AddComponent<AiPersonBehave>().Brochure = New("Brochure", walker, 0, 1, 0, false);
            }
        }

        // The lady walks to reception; dialogue; she runs while the exercise button is held.
        static void Level8(Transform root)
        {
            MissionAI ai = Ai(root, Mission.Mission8);
            ai.Level8Cams = Cams(root, "Level8Cam", 3);
            GameObject lady = New("Lady", root, 0, 1, 0);
            ai.FatLady = lady.AddComponent<Animation>();
            // An empty AnimationClip registers the name "dialog" on the lady's Animation; "run" is
            // registered the same way on the treadmill model.
            ai.FatLady.AddClip(new AnimationClip(), "dialog");
            lady.AddComponent<Rigidbody>().isKinematic = true;
            Box(lady, 1, 2, 1);
            // The walk starts only when OnStart fires. It ends at z 10, which is the centre of the
            // Reception trigger, and the trigger's Stage fires when the lady herself enters.
            ai.OnStart.AddListener(Walker(lady, root, new Vector3(0, 1, 0), new Vector3(0, 1, 10)).StartMove);
            Trigger("Reception", root, new Vector3(0, 1, 10), 2, null, lady, Stage);
            GameObject runner = New("LadyOnTreadmill", root, 4, 1, 10, false);
            ai.FatLady2 = runner.AddComponent<Animation>();
            ai.FatLady2.AddClip(new AnimationClip(), "run");
            // Two lists go to MissionAI: the lady in the disable list and her treadmill double,
            // which starts inactive, in the enable list.
            ai.ModelsToDisable = new[] { lady };
            ai.ModelsToEnable = new[] { runner };
            ai.ConversationPanel = UI("ConversationPanel", root, false);
            ai.TextBox = Add<Text>(ai.ConversationPanel, "TextBox");
            ai.TextBox2 = Add<Text>(ai.ConversationPanel, "TextBox2");
            ai.ExerciseControls = UI("ExerciseControls", root, false);
            ai.ExerciseBar = Add<Image>(ai.ExerciseControls, "ExerciseBar");
        }

        // The exercise person walks to the trainer; bench press, then boxing.
        static void Level9(Transform root)
        {
            MissionAI ai = Ai(root, Mission.Mission9);
            ai.Level9Cams = Cams(root, "Level9Cam", 4);
            ai.ExercisePerson = New("ExercisePerson", root, 0, 1, 0);
            ai.ExercisePerson.AddComponent<Animator>();
            ai.ExercisePerson.AddComponent<Rigidbody>().isKinematic = true;
            Box(ai.ExercisePerson, 1, 2, 1);
            ai.OnStart.AddListener(Walker(ai.ExercisePerson, root, new Vector3(0, 1, 0), new Vector3(0, 1, 10)).StartMove);
            // The Trainer trigger is centred one unit past the last waypoint and spans z 10 to 12.
            // At the final waypoint (z 10), the person's 1-deep box reaches z 10.5, which is
            // inside the trigger.
            ai.Trainer = Trigger("Trainer", root, new Vector3(0, 1, 11), 2, null, ai.ExercisePerson, Stage);
            ai.BenchPressControls = UI("BenchPressControls", root, false);
            ai.ExerciseBar = Add<Image>(ai.BenchPressControls, "BenchPressBar");
            ai.AnimToControl = New("BenchPress", root).AddComponent<DOTweenAnimation>();
            ai.BoxingControls = UI("BoxingControls", root, false);
            ai.BoxingBar = Add<Image>(ai.BoxingControls, "BoxingBar");
            // Animator is not a UnityEngine.UI type, so Add makes Boxer a plain object under the
            // root.
            ai.BoxingAnimator = Add<Animator>(root, "Boxer");
        }

        // The trainee walks to four machines and holds each exercise for 5 s.
        static void Level10(Transform root)
        {
            MissionAI ai = Ai(root, Mission.Mission10);
            // The trainee has no Walker and a non-kinematic Rigidbody. The machine triggers match
            // its "Trainee" tag.
            ai.Trainee = New("Trainee", root, 0, 1, 0);
            ai.Trainee.tag = "Trainee";
            ai.Trainee.AddComponent<Rigidbody>();
            Box(ai.Trainee, 1, 2, 1);
            // Each lambda calls MissionAI.instance when the trigger fires, not the local ai, so it
            // uses whichever instance is set at that moment.
            Trigger("BenchPressMachine", root, new Vector3(10, 1, 0), 3, "Trainee", null, () => MissionAI.instance.DoBenchPress());
            Trigger("BoxingBag", root, new Vector3(-10, 1, 0), 3, "Trainee", null, () => MissionAI.instance.DoBoxing());
            Trigger("TreadMill", root, new Vector3(0, 1, 10), 3, "Trainee", null, () => MissionAI.instance.DoTreadMill());
            Trigger("WeightLiftMachine", root, new Vector3(10, 1, 10), 3, "Trainee", null, () => MissionAI.instance.DoWeightLift());
            ai.Level10Cams = Cams(root, "Level10Cam", 5);
            ai.BenchPressControls = UI("BenchPressControls", root, false);
            ai.BoxingControls = UI("BoxingControls", root, false);
            ai.TreadMillControls = UI("TreadMillControls", root, false);
            ai.WeightLiftControls = UI("WeightLiftControls", root, false);
            ai.BenchPressBar = Add<Image>(ai.BenchPressControls, "BenchPressBar");
            ai.BoxingBar = Add<Image>(ai.BoxingControls, "BoxingBar");
            ai.TreadMillBar = Add<Image>(ai.TreadMillControls, "TreadMillBar");
            ai.WeightLiftbar = Add<Image>(ai.WeightLiftControls, "WeightLiftBar");
            ai.Exercisee = new GameObject[4];
            string[] names = { "BenchPresser", "Boxer", "Runner", "WeightLifter" };
            // The array order is fixed: bench, boxer, runner, lifter. All four start inactive at
            // the root origin, and the components below are added by those indices.
            for (int i = 0; i < 4; i++) ai.Exercisee[i] = New(names[i], root, 0, 0, 0, false);
            ai.AnimToControl = ai.Exercisee[0].AddComponent<DOTweenAnimation>();
            ai.BoxingAnimator = ai.Exercisee[1].AddComponent<Animator>();
            ai.RunningAnimator = ai.Exercisee[2].AddComponent<Animator>();
            ai.WeightLiftAnim = ai.Exercisee[3].AddComponent<Animator>();
        }
    }
}
