// The scenes and assets as the Unity editor would have saved them: the objects each scene holds,
// the prefabs and sprites the game loads, and the levels. Art is blank placeholders.
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    /// <summary>
    /// registerAll must run before any scene loads: it adds the layers, prefab templates, sprites,
    /// levels and the four scene builders. A builder runs again on each load, so every load makes
    /// fresh objects.
    /// </summary>
    public static class Scenes
    {
        // The prefabs GameControllerScript.Start loads besides those built below.
        private static readonly string[] m_PlainPrefabs = {
            "Prefabs/Balls/Ball", "Prefabs/Items/Item", "Prefabs/Balls/ArrowBall", "Prefabs/Balls/JointBall",
            "Prefabs/ItemEffect/ShrinkWall", "Prefabs/ItemEffect/RainbowBlock", "Prefabs/Walls"
        };

        /// <summary>
        /// Each colour yields two sprites, block_ and ball_block_, so eleven names give 22 sprite
        /// assets.
        /// </summary>
        private static readonly string[] m_ColorNames = {
            "blue", "dark_gray", "gray", "green", "orange", "pink", "purple", "red", "white", "yellow", "black"
        };

        public static void registerAll()
        {
            // Layers are appended after Unity's eight built-in entries, so NameToLayer gives
            // MoveBlock 8, PassThroughMoveBlock 9, ShootBlock 10, Particle 11 and
            // NoCollideParticle 12.
            foreach (string layer in new[] { "MoveBlock", "PassThroughMoveBlock", "ShootBlock", "Particle", "NoCollideParticle" })
            {
                EngineHost.registerLayer(layer);
            }
            // registerAsset takes each template and its children out of the world, so templates
            // never appear in EngineHost.world, never get frames and are not cleared by LoadScene.
            registerPrefabs();
            foreach (string color in m_ColorNames)
            {
                EngineHost.registerAsset("BlockSprites/block_" + color, new Sprite { name = "block_" + color });
                EngineHost.registerAsset("BlockSprites/ball_block_" + color, new Sprite { name = "ball_block_" + color });
            }
            foreach (int num in Constants.m_LevelJyunban)
            {
                // D3 pads to three digits: level number 7 becomes LevelData007. A repeated number
                // overwrites the same asset key.
                string name = string.Format("LevelData{0:D3}", num);
                // Each level is built at x 0 and then leaves the world with its children,
                // surviving only as a Resources asset.
                EngineHost.registerAsset("Prefabs/LevelData/" + name, buildLevel(name, 0f));
            }
            // Only delegates are stored; SceneManager.LoadScene calls one after destroying every
            // object in the current world.
            EngineHost.registerScene("PlayScene", buildPlayScene);
            EngineHost.registerScene("DebugScene", buildDebugScene);
            EngineHost.registerScene("LevelEditor", buildLevelEditor);
            EngineHost.registerScene("CameraScene", buildCameraScene);
        }

        public static void buildPlayScene()
        {
            buildCamera();
            GameObject controller = make("GameController", null, 0f, 0f);
            controller.AddComponent<GameControllerScript>();
            // One AudioSource per sound index, with clips named se0 upward; AudioSource.Play
            // prints the clip's name, so sounds show up in the console.
            for (int i = 0; i < Constants.m_SOUND_NUM_MAX; i++)
            {
                controller.AddComponent<AudioSource>().clip = new AudioClip { name = "se" + i };
            }
            GameObject common = make("CommonObjects", null, 0f, 0f);
            // Child "1" of CommonObjects starts inactive, so its scripts get no Start until
            // something activates it.
            make("1", common.transform, 0f, 0f).SetActive(false);

            // The name must be exactly "Canvas": Program.state finds it with GameObject.Find and
            // lists its direct children as panels.
            Transform canvas = make("Canvas", null, 0f, 0f).transform;
            canvas.gameObject.AddComponent<PlaySceneUIScript>();
            // Every panel starts inactive. runFrame starts scripts only on active objects, so a
            // panel script's Start waits until the panel is first shown.
            panel("--MainMenuPanel--", canvas).AddComponent<MainMenuPanelScript>();
            GameObject select = panel("--SelectLevelPanel--", canvas);
            SelectLevelPanelScript selectScript = select.AddComponent<SelectLevelPanelScript>();
            // References are wired here by hand, as a saved scene would have them; nothing else
            // fills these fields.
            selectScript.m_LevelNumText = text("LevelNumText", select.transform, "");
            selectScript.m_ClearText = text("ClearText", select.transform, "CLEAR").gameObject;
            panel("--PauseMenuPanel--", canvas).AddComponent<PauseMenuPanelScript>();
            GameObject buttons = panel("--ButtonPanel--", canvas);
            ButtonPanelScript buttonScript = buttons.AddComponent<ButtonPanelScript>();
            buttonScript.m_SoundOnImage = make("SoundOnImage", buttons.transform, 0f, 0f);
            // The field name is kept as the script declares it.
            buttonScript.m_SoundffImage = make("SoundOffImage", buttons.transform, 0f, 0f);
            buttonScript.m_TimeText = text("TimeText", buttons.transform, "");
            GameObject clear = panel("--GameClearPanel--", canvas);
            clear.AddComponent<GameClearPanelScript>().m_NextLevelButton = make("NextLevelButton", clear.transform, 0f, 0f);
            GameObject over = panel("--GameOverPanel--", canvas);
            over.AddComponent<GameOverPanelScript>().m_ShowRewardedVideoButton = make("SkipButton", over.transform, 0f, 0f);
            panel("--LoadingPanel--", canvas);
            panel("--StartConfirmPanel--", canvas).AddComponent<StartConfirmPanelScript>();
            panel("--WaitingPanel--", canvas);
            panel("--AdShowPanel--", canvas).AddComponent<AdShowPanelScript>();
            panel("--AfterRewardedVideoPanel--", canvas).AddComponent<AfterRewardedVideoPanel>();
            panel("--AdBackGroundPanel--", canvas);

            GameObject music = make("BackgroundMusic", null, 0f, 0f);
            music.AddComponent<AudioSource>();
            // The music object gets its own AudioSource alongside the sound script, separate from
            // the controller's effect sources.
            music.AddComponent<SoundScript>().audioClip1 = new AudioClip { name = "bgm" };
        }

        public static void buildDebugScene()
        {
            // This scene holds only the Debug object.
            make("Debug", null, 0f, 0f).AddComponent<DebugScript>();
        }

        // LevelData objects laid out along x, not in number order.
        public static void buildLevelEditor()
        {
            buildCamera();
            make("LevelEditor", null, 0f, 0f).AddComponent<LevelEditorScript>();
            // Roots at 0, 20, -20 and 40 on x. Each layout's walls reach only 3.5 units either
            // side of its root, so the four never overlap.
            buildLevel("LevelData003", 0f);
            buildLevel("LevelData000", 20f);
            buildLevel("LevelData007", -20f);
            buildLevel("LevelData001", 40f);
        }

        public static void buildCameraScene()
        {
            // cam is set explicitly because AddComponent leaves the script's fields empty.
            Fixed_Aspect_Ratio aspect = buildCamera().AddComponent<Fixed_Aspect_Ratio>();
            aspect.cam = aspect.gameObject.GetComponent<Camera>();
            // The racket sits below the camera's centre at y -3, in view of the default
            // orthographic size of 5.
            GameObject racket = make("Racket", null, 0f, -3f);
            racket.AddComponent<SpriteRenderer>();
            racket.AddComponent<CameraRotationSprite>();
        }

        // One placeholder layout for every level, its root at _x.
        public static GameObject buildLevel(string _name, float _x)
        {
            // Every child below is placed at a world position that already includes _x, so a level
            // at x 20 has its ShootBlock at (20, 3.5).
            GameObject level = make(_name, null, _x, 0f);
            level.AddComponent<LevelSettingsScript>();
            Transform root = level.transform;
            make("Plane", root, _x, -3f).AddComponent<SpriteRenderer>();

            // The ShootBlock sits just under the Goal at 4.5, near the top of the walls.
            GameObject shooter = block("ShootBlock", root, _x, 3.5f, "Untagged");
            shooter.AddComponent<Rigidbody2D>();
            ShootBlockScript shoot = shooter.AddComponent<ShootBlockScript>();
            // These u_ fields carry the values a saved level would hold; every level gets the same
            // set.
            shoot.u_StartTh = -90f;
            shoot.u_ShootNumAtOnce = 3;
            shoot.u_KakudoAtOnce = 60f;
            shoot.u_ShootInterval = 0.5f;
            shoot.u_OnTime = 1.5f;
            shoot.u_OffTime = 1f;
            shoot.u_Speed = 4f;
            shoot.u_MissileSize = 0.4f;

            GameObject mover = block("MoveBlock", root, _x - 2f, 1f, "Untagged");
            mover.AddComponent<Rigidbody2D>();
            MoveBlockScript move = mover.AddComponent<MoveBlockScript>();
            // The two velocities are equal and opposite, along x only.
            move.u_Velocity = new Vector2(1f, 0f);
            move.u_ReverseVelocity = new Vector2(-1f, 0f);
            move.u_ScaleSpeed = 0.5f;
            move.u_ScaleKeisuMax = 1.5f;
            // MoveBlockEmpty mirrors the MoveBlock: 2 units right of the root where the block is 2
            // units left, both at y 1.
            make("MoveBlockEmpty", root, _x + 2f, 1f).AddComponent<MoveBlockEmptyScript>();

            // The walls form a box 7 wide and about 10.4 tall around the root: sides at x ±3.5,
            // top and bottom at y ±5.2. Their scales make each a thin 0.2 bar. All are tagged
            // Wall.
            block("LeftWall", root, _x - 3.5f, 0f, "Wall").transform.localScale = new Vector3(0.2f, 10f, 1f);
            block("RightWall", root, _x + 3.5f, 0f, "Wall").transform.localScale = new Vector3(0.2f, 10f, 1f);
            block("TopWall", root, _x, 5.2f, "Wall").transform.localScale = new Vector3(7f, 0.2f, 1f);
            GameObject bottom = block("BottomWall", root, _x, -5.2f, "Wall");
            bottom.transform.localScale = new Vector3(7f, 0.2f, 1f);
            // Only the bottom wall gets DownSideWallScript, so only it reacts to what falls past
            // the plate.
            bottom.AddComponent<DownSideWallScript>();
            block("Goal", root, _x, 4.5f, "Goal");
            // The gauge at y 4.8 sits between the Goal at 4.5 and the top wall at 5.2.
            hpGauge(root, _x, 4.8f);
            return level;
        }

        private static void registerPrefabs()
        {
            // The missile template carries its Frame and Inner children; registerAsset removes the
            // whole tree from the world, not just the root.
            GameObject missile = block("MissileBlock", null, 0f, 0f, "MissileBlock");
            missile.AddComponent<Rigidbody2D>().gravityScale = 0f;
            missile.AddComponent<MissileBlockScript>();
            GameObject frame = make("Frame", missile.transform, 0f, 0f);
            frame.AddComponent<SpriteRenderer>();
            make("Inner", frame.transform, 0f, 0f).AddComponent<SpriteRenderer>();
            EngineHost.registerAsset("Prefabs/MissileBlock", missile);

            GameObject particle = block("ParticleBlock", null, 0f, 0f, "Particle");
            // On top of the BoxCollider2D that block adds, the particle also gets a
            // CircleCollider2D.
            particle.AddComponent<CircleCollider2D>();
            particle.AddComponent<Rigidbody2D>().gravityScale = 0f;
            particle.AddComponent<ParticleScript>();
            make("Sprite", particle.transform, 0f, 0f).AddComponent<SpriteRenderer>();
            EngineHost.registerAsset("Prefabs/ParticleBlock", particle);

            GameObject plane = block("Plane", null, 0f, 0f, "Plane");
            plane.AddComponent<Rigidbody2D>().gravityScale = 0f;
            plane.AddComponent<PlaneScript>();
            EngineHost.registerAsset("Prefabs/Plane", plane);

            GameObject planeString = block("PlaneColliderString", null, 0f, 0f, "PlaneColliderString");
            planeString.AddComponent<PlaneColliderStringScript>();
            EngineHost.registerAsset("Prefabs/PlaneColliderString", planeString);

            // A separate unparented gauge built at the origin, so the prefab's parts do not share
            // the level copies' offsets.
            EngineHost.registerAsset("Prefabs/HpGauge", hpGauge(null, 0f, 0f));
            EngineHost.registerAsset("Prefabs/Goal", block("Goal", null, 0f, 0f, "Goal"));
            GameObject blockWall = block("BlockWallByItem", null, 0f, 0f, "Wall");
            blockWall.AddComponent<BlockWallScript>();
            EngineHost.registerAsset("Prefabs/ItemEffect/BlockWallByItem", blockWall);
            foreach (string path in m_PlainPrefabs)
            {
                // Each object is named after the last path segment: "Prefabs/Balls/ArrowBall"
                // gives "ArrowBall" and "Prefabs/Walls" gives "Walls".
                EngineHost.registerAsset(path, block(path.Substring(path.LastIndexOf('/') + 1), null, 0f, 0f, "Untagged"));
            }
        }

        private static GameObject buildCamera()
        {
            GameObject camera = make("Main Camera", null, 0f, 0f);
            // Camera.main finds the first active object tagged MainCamera, so this tag is what
            // makes the camera the main one. z -10 keeps it in front of the objects at z 0.
            camera.tag = "MainCamera";
            camera.transform.position = new Vector3(0f, 0f, -10f);
            camera.AddComponent<Camera>();
            return camera;
        }

        private static GameObject hpGauge(Transform _parent, float _x, float _y)
        {
            GameObject gauge = make("HpGauge", _parent, _x, _y);
            HpGaugeScript script = gauge.AddComponent<HpGaugeScript>();
            // The bar is a child built at the gauge's own position and scaled to 4 by 0.2.
            script.u_Gauge = make("Gauge", gauge.transform, _x, _y);
            script.u_Gauge.AddComponent<SpriteRenderer>();
            script.u_Gauge.transform.localScale = new Vector3(4f, 0.2f, 1f);
            return gauge;
        }

        // A blank sprite with a box collider.
        private static GameObject block(string _name, Transform _parent, float _x, float _y, string _tag)
        {
            GameObject go = make(_name, _parent, _x, _y);
            // Callers pass the tag that Program.find can also use as a fallback when no name
            // matches.
            go.tag = _tag;
            go.AddComponent<SpriteRenderer>();
            go.AddComponent<BoxCollider2D>();
            return go;
        }

        private static GameObject panel(string _name, Transform _canvas)
        {
            GameObject go = make(_name, _canvas, 0f, 0f);
            // Deactivated right after creation, before any frame runs, so no panel script starts
            // early.
            go.SetActive(false);
            return go;
        }

        private static Text text(string _name, Transform _parent, string _text)
        {
            Text t = make(_name, _parent, 0f, 0f).AddComponent<Text>();
            t.text = _text;
            return t;
        }

        private static GameObject make(string _name, Transform _parent, float _x, float _y)
        {
            GameObject go = new GameObject(_name);
            // The world position is set before parenting, so the _x and _y given are the object's
            // world coordinates.
            go.transform.position = new Vector3(_x, _y, 0f);
            go.transform.SetParent(_parent);
            return go;
        }
    }
}
