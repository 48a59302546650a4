// The host's part: loads a scene, runs its frames and turns typed commands into touches,
// button taps and collisions, printing the game's state after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Player
{
    public static class Program
    {
        /// <summary>
        /// Returned in place of a state line whenever a command does not parse or names something
        /// that cannot be found; in those cases no frame runs.
        /// </summary>
        public const string m_Usage = "commands: wait S | tap METHOD | press X Y | move X Y | release | hit A B | trigger A B | pause | screen W H | show NAME | quit";

        /// <summary>
        /// Guards Scenes.registerAll so that a second start in the same process registers nothing
        /// twice; registerLayer appends to a list, so a repeat would add each project layer again.
        /// </summary>
        private static bool m_Registered;

        public static int Main(string[] _args)
        {
            // With no argument the PlayScene is used. Any other name exits with 1 before anything
            // is built, because SceneManager.LoadScene indexes its dictionary directly and has
            // only these four builders.
            string scene = _args.Length > 0 ? _args[0] : "PlayScene";
            if (!new[] { "PlayScene", "DebugScene", "LevelEditor", "CameraScene" }.Contains(scene))
            {
                Console.WriteLine("usage: Player [PlayScene|DebugScene|LevelEditor|CameraScene]");
                return 1;
            }
            start(scene);
            Console.WriteLine(state());
            string line;
            // Reads until end of input or a line that is "quit" once trimmed. One state line is
            // already printed before the first command is read.
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                Console.WriteLine(execute(line));
            }
            return 0;
        }

        // Loads the scene and runs its first frame; a second frame starts the scene that a
        // first one may load (DebugScene loads PlayScene).
        public static void start(string _sceneName)
        {
            if (!m_Registered)
            {
                Scenes.registerAll();
                m_Registered = true;
            }
            SceneManager.LoadScene(_sceneName);
            EngineHost.runFrame();
            EngineHost.runFrame();
        }

        // Runs one command and gives what the Player prints after it.
        public static string execute(string _line)
        {
            // Empty entries are dropped, so extra spaces between words are harmless. A blank line
            // gives the command "", which falls through to the usage branch.
            string[] words = _line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            float x, y;
            string command = words.Length > 0 ? words[0] : "";
            if (command == "wait" && words.Length == 2 && number(words[1], out x))
            {
                // Seconds become whole frames at the fixed step: with fixedDeltaTime 0.02, "wait
                // 0.5" runs 25 frames. A zero or negative time runs none, but the state is still
                // printed.
                for (int i = (int)Math.Round(x / Time.fixedDeltaTime); i > 0; i--)
                {
                    EngineHost.runFrame();
                }
            }
            else if (command == "tap" && words.Length == 2)
            {
                // False when no enabled script on an active object has a public parameterless
                // method of that name; in that case no frame runs.
                if (!tap(words[1]))
                {
                    return "no active script has " + words[1] + "\n" + m_Usage;
                }
                // The frame lets Update react to whatever the tapped method changed before the
                // state is read.
                EngineHost.runFrame();
            }
            else if ((command == "press" || command == "move" || command == "screen") && words.Length == 3 && number(words[1], out x) && number(words[2], out y))
            {
                if (command == "press")
                {
                    EngineHost.pressMouse(x, y);
                }
                else if (command == "move")
                {
                    EngineHost.moveMouse(x, y);
                }
                else
                {
                    // The cast truncates, so "screen 640.9 960" sets a width of 640.
                    EngineHost.setScreen((int)x, (int)y);
                }
                // runFrame clears Input's down and up flags at its end, so GetMouseButtonDown
                // reads true during exactly this one frame after a press.
                EngineHost.runFrame();
            }
            else if (command == "release" && words.Length == 1)
            {
                // releaseMouse raises Up only when the finger was held, so a release with no press
                // gives scripts no GetMouseButtonUp.
                EngineHost.releaseMouse();
                EngineHost.runFrame();
            }
            else if ((command == "hit" || command == "trigger") && words.Length == 3)
            {
                // Only active objects are searched, by name before tag. For a trigger, b must
                // carry a Collider2D, because EngineHost.trigger passes b's collider to a's
                // handlers.
                GameObject a = find(words[1], true);
                GameObject b = find(words[2], true);
                if (a == null || b == null || (command == "trigger" && b.GetComponent<Collider2D>() == null))
                {
                    // Names a first, b or "b with a collider", in that order: if both are found,
                    // only the missing collider can be the cause.
                    return "no active object " + (a == null ? words[1] : words[2]) + (a != null && b != null ? " with a collider" : "") + "\n" + m_Usage;
                }
                // No frame runs after a hit or trigger; the state printed shows what the collision
                // handlers changed at once.
                if (command == "hit")
                {
                    EngineHost.collide(a, b);
                }
                else
                {
                    EngineHost.trigger(a, b);
                }
            }
            else if (command == "pause" && words.Length == 1)
            {
                foreach (GameObject go in EngineHost.world.Where(o => o.activeInHierarchy))
                {
                    go.SendMessage("OnApplicationPause", true);
                }
            }
            else if (command == "show" && words.Length > 1)
            {
                // After trimming, Substring(5) drops "show " and keeps the rest whole, so a name
                // with spaces still works. The search also reaches inactive objects, so hidden
                // panels can be inspected.
                string name = _line.Trim().Substring(5).Trim();
                GameObject go = find(name, false);
                return go == null ? "no object " + name + "\n" + m_Usage : show(go);
            }
            else
            {
                return m_Usage;
            }
            // Every command that succeeds, except show, ends by reporting the whole screen.
            return state();
        }

        // What the screen holds now.
        public static string state()
        {
            StringBuilder s = new StringBuilder("scene " + EngineHost.sceneName);
            // Outside the PlayScene, or before Global.m_MainMenuPanel is set, only the scene name
            // is given. Levels print one-based: an m_LevelNum of 0 shows as level 1.
            if (Global.m_MainMenuPanel == null || EngineHost.sceneName != "PlayScene")
            {
                return s.ToString();
            }
            s.AppendFormat(", state {0}, level {1}, unlocked up to {2}, sound {3}\n", Global.m_CurrentGameState, Global.m_LevelNum + 1,
                Global.m_CouldPlayLevelNumMax + 1, Global.m_SoundFlag == 1 ? "on" : "off");
            s.Append("panels:");
            // Each direct child of the Canvas counts as a panel. It is listed when its own active
            // flag is set, followed by its own children whose flags are set.
            foreach (Transform panel in GameObject.Find("Canvas").transform)
            {
                if (panel.gameObject.activeSelf)
                {
                    s.AppendFormat(" {0} [{1}]", panel.gameObject.name, string.Join(", ", children(panel).Where(c => c.activeSelf).Select(c => c.name)));
                }
            }
            s.Append("\ntexts:");
            // Every Text on an object active in the hierarchy is listed, in world order.
            foreach (GameObject go in EngineHost.world.Where(o => o.activeInHierarchy && o.GetComponent<Text>() != null))
            {
                s.AppendFormat(" \"{0}\"", go.GetComponent<Text>().text);
            }
            s.AppendFormat("\nbanners: center {0}, top {1}\n", Global.m_BannerAd.IsShown() ? "shown" : "hidden", Global.m_BannerAd2.IsShown() ? "shown" : "hidden");
            bool plate = Global.m_Plane != null && Global.m_Plane.activeInHierarchy;
            // The plate's position is printed only while it exists and is active. Missiles and
            // particles count only the non-null entries whose own flag is active.
            s.AppendFormat("plate {0}, missiles {1}, particles {2}", plate ? Global.m_Plane.transform.position.ToString() : "none",
                Global.m_MissileBlock.Count(m => m != null && m.activeSelf), Global.m_Particle.Count(p => p != null && p.activeSelf));
            return s.ToString();
        }

        // Found by name, or else by tag; among the active objects first.
        public static GameObject find(string _name, bool _activeOnly)
        {
            // Active objects are tried first. With _activeOnly false, inactive objects are
            // searched only when no active one matches, so an active "Goal" hides an inactive one
            // of the same name.
            GameObject found = match(EngineHost.world.Where(o => o.activeInHierarchy), _name);
            return found != null || _activeOnly ? found : match(EngineHost.world, _name);
        }

        private static GameObject match(IEnumerable<GameObject> _objects, string _name)
        {
            // A name match anywhere in the list wins over any tag match; within each kind, the
            // first in world order wins.
            return _objects.FirstOrDefault(o => o.name == _name) ?? _objects.FirstOrDefault(o => o.tag == _name);
        }

        // A button: calls that public method on the active scripts that have it.
        private static bool tap(string _method)
        {
            // Only public instance methods with no parameters count. The matches are gathered
            // before any is invoked, so a method that activates more objects adds no targets to
            // the same tap.
            MonoBehaviour[] scripts = EngineHost.world.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>())
                .Where(b => b.enabled && b.GetType().GetMethod(_method, BindingFlags.Instance | BindingFlags.Public, null, Type.EmptyTypes, null) != null).ToArray();
            foreach (MonoBehaviour script in scripts)
            {
                // Every matching script is called, so two components sharing the method name both
                // run.
                script.GetType().GetMethod(_method, Type.EmptyTypes).Invoke(script, null);
            }
            return scripts.Length > 0;
        }

        private static string show(GameObject _go)
        {
            // Only the z Euler angle is shown, to one decimal, since the game turns objects only
            // about z.
            string s = string.Format("{0}: {1}, position {2}, scale {3}, rotation {4:F1}", _go.name, _go.activeInHierarchy ? "active" : "inactive",
                _go.transform.position, _go.transform.localScale, _go.transform.rotation.eulerAngles.z);
            Camera camera = _go.GetComponent<Camera>();
            // For a camera, the viewport rect and orthographic size are added: the two values
            // Camera's screen-to-world conversion uses.
            return camera == null ? s : s + string.Format(", viewport {0}, orthographic size {1}", camera.rect, camera.orthographicSize);
        }

        private static IEnumerable<GameObject> children(Transform _parent)
        {
            foreach (Transform child in _parent)
            {
                yield return child.gameObject;
            }
        }

        private static bool number(string _word, out float _value)
        {
            // The invariant culture makes "0.5" parse the same under any locale;
            // NumberStyles.Float allows a sign and an exponent but no thousands separator.
            return float.TryParse(_word, NumberStyles.Float, CultureInfo.InvariantCulture, out _value);
        }
    }
}
