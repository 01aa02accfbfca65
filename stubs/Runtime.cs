// Part of the Unity stand-in, for the host only: the player loop that Unity runs and the game never
// sees. It holds the live objects, calls Awake/Start/Update and steps coroutines frame by frame,
// takes the scene that SceneManager.LoadScene asks for, destroys a left scene's objects (but those
// kept by DontDestroyOnLoad), feeds the mouse, and collects the log and sound lines the host prints.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Runtime
    {
        public const float FrameTime = 1 / 32f;
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly List<string> output = new List<string>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static double time;
        static int frame;
        static bool loaded;
        public static string pendingScene;

        public static IEnumerable<GameObject> Live(bool activeOnly) =>
            objects.Where(g => !g.destroyed && (!activeOnly || g.activeInHierarchy)).ToList();

        // シーンを組み立て終えたら、有効なオブジェクトすべての Awake を呼ぶ
        public static void SceneLoaded()
        {
            loaded = true;
            foreach (var g in Live(true)) Wake(g);
        }

        // 保持指定のないオブジェクトを破棄する（all なら保持指定も）
        public static void Unload(bool all = false)
        {
            loaded = false;
            foreach (var g in objects.Where(g => all || !Root(g).keep))
            {
                g.destroyed = true;
                foreach (var c in g.components) c.destroyed = true;
            }
            objects.RemoveAll(g => g.destroyed);
            coroutines.RemoveAll(c => !c.owner);
        }

        static GameObject Root(GameObject g) => g.transform.parent == null ? g : Root(g.transform.parent.gameObject);

        internal static void Wake(GameObject g)
        {
            // Only Awake is called here; Unity also calls OnEnable when an object becomes active,
            // which this loop never does.
            if (!loaded || !g.activeInHierarchy) return;
            foreach (var b in g.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            foreach (Transform child in g.transform) Wake(child.gameObject);
        }

        public static void Frame()
        {
            // Each frame adds a fixed 1/32 s of game time, where Unity advances by real elapsed
            // time.
            frame++;
            time += FrameTime;
            var behaviours = Live(true).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.enabled && b.awoken).ToList();
            foreach (var b in behaviours.Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var b in behaviours.Where(b => b && b.gameObject.activeInHierarchy)) Call(b, "Update");
            foreach (var co in coroutines.ToList())
            {
                if (!co.owner || !co.owner.gameObject.activeInHierarchy) coroutines.Remove(co);
                else if (frame >= co.resumeFrame && time >= co.resumeAt) Step(co);
            }
        }

        // 次の yield まで進め、WaitForSeconds ならその時間、ほかは次のフレームで再開する
        internal static void Step(Coroutine co)
        {
            bool more = false;
            Guard(() => more = co.routine.MoveNext());
            if (!more) { coroutines.Remove(co); return; }
            co.resumeFrame = frame + 1;
            co.resumeAt = co.routine.Current is WaitForSeconds w ? time + w.seconds - 1e-6 : 0;
        }

        public static void Click(Vector3 downAt, Vector3 upAt)
        {
            Input.mousePosition = downAt;
            Input.down = true;
            Frame();
            Input.down = false;
            Input.mousePosition = upAt;
            Input.up = true;
            Frame();
            Input.up = false;
        }

        internal static MethodInfo FindMethod(object target, string name) =>
            target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(m => m.Name == name);

        static void Call(MonoBehaviour b, string name)
        {
            var m = FindMethod(b, name);
            if (m != null) Guard(() => m.Invoke(b, null));
        }

        // Unity と同じく、スクリプトの例外はログに出してゲームを続ける
        public static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                output.Add("log: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
            }
        }
    }
}
