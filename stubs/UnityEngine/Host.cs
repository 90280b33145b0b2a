// Stand-in for the Unity player loop: life cycle, coroutines, scenes, prefabs, and the host side (input, screen dump).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();
        static bool building;
        internal static int activeScene = -1;

        public static bool QuitRequested { get; internal set; }

        public static void RegisterScene(int buildIndex, Action build) { scenes[buildIndex] = build; }

        public static GameObject CreatePrefab(string name) { return new GameObject(name, false) { isPrefabRoot = true }; }

        internal static GameObject Root(GameObject g)
        {
            while (g.transform.parentT != null) g = g.transform.parentT.go;
            return g;
        }

        internal static bool Live(GameObject g) { return g != null && g.activeInHierarchy && !Root(g).isPrefabRoot; }

        static void Subtree(GameObject g, List<GameObject> list)
        {
            list.Add(g);
            foreach (var c in g.transform.children) Subtree(c.go, list);
        }

        internal static void Change(GameObject g, Action change)
        {
            var list = new List<GameObject>();
            Subtree(g, list);
            var before = list.Select(Live).ToArray();
            change();
            for (int i = 0; i < list.Count; i++)
            {
                bool now = Live(list[i]);
                if (!before[i] && now) Activate(list[i]);
                else if (before[i] && !now) Deactivate(list[i]);
            }
        }

        static void Activate(GameObject g)
        {
            foreach (var c in g.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed) Activate(mb);
        }

        internal static void Activate(MonoBehaviour mb)
        {
            if (building || !Live(mb.go)) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            if (mb.enabledFlag && !mb.enabledCalled && !mb.destroyed && Live(mb.go)) SetEnabledState(mb, true);
        }

        static void Deactivate(GameObject g)
        {
            foreach (var c in g.components.ToArray())
                if (c is MonoBehaviour mb && mb.enabledCalled) SetEnabledState(mb, false);
            foreach (var c in coroutines) if (ReferenceEquals(c.owner.go, g)) c.done = true;
        }

        internal static void SetEnabledState(MonoBehaviour mb, bool on)
        {
            if (mb.enabledCalled == on) return;
            mb.enabledCalled = on;
            Call(mb, on ? "OnEnable" : "OnDisable");
        }

        static MethodInfo Method(System.Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
            return methods[(type, name)] = m;
        }

        static object Call(MonoBehaviour mb, string name)
        {
            var m = Method(mb.GetType(), name);
            return m == null ? null : Invoke(() => m.Invoke(mb, null));
        }

        static object Invoke(Func<object> f)
        {
            try { return f(); }
            catch (TargetInvocationException e) { LogException(e.InnerException); }
            catch (Exception e) { LogException(e); }
            return null;
        }

        internal static void LogException(Exception e)
        {
            var frames = new System.Diagnostics.StackTrace(e).GetFrames().Where(f => f.GetMethod() != null);
            var frame = frames.FirstOrDefault(f => !(f.GetMethod().DeclaringType?.Namespace ?? "").StartsWith("System")) ?? frames.FirstOrDefault();
            var at = frame == null ? "" : " (at " + frame.GetMethod().DeclaringType?.Name + "." + frame.GetMethod().Name + ")";
            Console.WriteLine("[Error] " + e.GetType().Name + ": " + e.Message + at);
            Console.Error.WriteLine(e);
        }

        // ---- destroy, scenes, prefabs ----

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                var list = new List<GameObject>();
                Subtree(g, list);
                foreach (var x in list) if (Live(x)) Deactivate(x);
                foreach (var x in list)
                    foreach (var c in x.components.ToArray())
                        if (c is MonoBehaviour mb && mb.awoken) Call(mb, "OnDestroy");
                if (g.destroyed) return;
                var p = g.transform.parentT;
                if (p != null) p.children.Remove(g.transform); else roots.Remove(g);
                foreach (var x in list)
                {
                    x.destroyed = true;
                    foreach (var c in x.components) c.destroyed = true;
                }
                StopDead();
            }
            else if (o is Component c && !(o is Transform))
            {
                if (c is MonoBehaviour mb)
                {
                    if (mb.enabledCalled) SetEnabledState(mb, false);
                    if (mb.awoken) Call(mb, "OnDestroy");
                }
                c.go.components.Remove(c);
                c.destroyed = true;
                StopDead();
            }
            else if (!(o is Component)) o.destroyed = true;
        }

        static void StopDead()
        {
            foreach (var c in coroutines) if (c.owner.destroyed) c.done = true;
            behaviours.RemoveAll(b => b.destroyed);
        }

        /// <summary>
        /// Unlike Unity's LoadScene, which completes in the next frame, the old roots not marked to
        /// persist are destroyed, the new scene is built, and its Awake and OnEnable calls run
        /// before this method returns.
        /// </summary>
        internal static void LoadScene(int index)
        {
            if (!scenes.TryGetValue(index, out var build))
            {
                Debug.LogError("Scene with build index " + index + " couldn't be loaded because it has not been registered.");
                return;
            }
            activeScene = index;
            foreach (var r in roots.ToArray()) if (!r.dontDestroy) DestroyNow(r);
            building = true;
            try { build(); }
            finally { building = false; }
            foreach (var mb in behaviours.ToArray()) if (!mb.destroyed) Activate(mb);
        }

        internal static Object Clone(Object original, Transform parent)
        {
            var src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null)
            {
                var copy = original.ShallowCopy();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var root = CloneTree(src, map);
            root.name = src.name + "(Clone)";
            foreach (var pair in map.ToArray())
                if (pair.Key is Component c) CopyComponent(c, (Component)pair.Value, map);
            if (parent != null)
            {
                root.transform.parentT = parent;
                parent.children.Add(root.transform);
            }
            else roots.Add(root);
            var list = new List<GameObject>();
            Subtree(root, list);
            foreach (var g in list) if (Live(g)) Activate(g);
            return (Object)map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
        {
            var g = new GameObject(src.name, false) { activeFlag = src.activeFlag };
            map[src] = g;
            foreach (var c in src.components)
            {
                if (c is Transform t) { map[t] = g.transform; continue; }
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                map[c] = copy;
                g.Attach(copy);
            }
            foreach (var child in src.transform.children)
            {
                var cg = CloneTree(child.go, map);
                cg.transform.parentT = g.transform;
                g.transform.children.Add(cg.transform);
            }
            return g;
        }

        static void CopyComponent(Component src, Component dst, Dictionary<object, object> map)
        {
            if (src is Transform st)
            {
                var dt = (Transform)dst;
                // Only scale and sizeDelta are copied from each Transform, so position and
                // rotation are not carried over, while Unity's Instantiate copies them.
                dt.localScale = st.localScale;
                if (st is RectTransform sr && dt is RectTransform dr) dr.sizeDelta = sr.sizeDelta;
                return;
            }
            if (src is Behaviour sb) ((Behaviour)dst).enabledFlag = sb.enabledFlag;
            bool engine = src.GetType().Assembly == typeof(Object).Assembly;
            for (var t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (!engine && !Serialized(f)) continue;
                    var v = f.GetValue(src);
                    // UnityEvent fields get a new empty event of the same type, so listeners set
                    // on the original are not carried over, unlike Unity's Instantiate, which
                    // copies persistent listeners.
                    if (engine) f.SetValue(dst, v is Object o ? Remap(o, map) : v is UnityEngine.Events.UnityEventBase ? Activator.CreateInstance(v.GetType()) : v);
                    else if (CopyValue(v, map, out var copy)) f.SetValue(dst, copy);
                }
        }

        static bool Serialized(FieldInfo f)
        {
            return (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly;
        }

        static object Remap(Object o, Dictionary<object, object> map) { return map.TryGetValue(o, out var m) ? m : o; }

        static bool CopyValue(object v, Dictionary<object, object> map, out object copy)
        {
            copy = v;
            if (v == null || v is string || v.GetType().IsValueType) return true;
            if (v is Object o) { copy = Remap(o, map); return true; }
            if (v is UnityEngine.Events.UnityEventBase) { copy = Activator.CreateInstance(v.GetType()); return true; }
            var type = v.GetType();
            if (v is Array a)
            {
                var arr = Array.CreateInstance(type.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) if (CopyValue(a.GetValue(i), map, out var e)) arr.SetValue(e, i);
                copy = arr;
                return true;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var item in (IList)v) list.Add(CopyValue(item, map, out var e) ? e : null);
                copy = list;
                return true;
            }
            if (!type.IsDefined(typeof(SerializableAttribute), false) || v is Delegate) return false;
            copy = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(type, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (Serialized(f) && CopyValue(f.GetValue(v), map, out var e)) f.SetValue(copy, e);
            return true;
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (var c in coroutines) if (c.owner == (object)owner) c.done = true;
        }

        static void Advance(Coroutine c)
        {
            while (!c.done)
            {
                var top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { LogException(e); c.done = true; return; }
                if (c.done) return;
                if (!more)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0)
                    {
                        c.done = true;
                        foreach (var waiter in coroutines.ToArray()) if (waiter.wait == c && !waiter.done) Advance(waiter);
                    }
                    continue;
                }
                var y = top.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                c.wait = y;
                c.frame = Time.frameCount;
                if (y is WaitForSeconds w) c.until = Time.timeD + w.seconds;
                else if (y is WaitForSecondsRealtime r) c.until = Time.realtimeD + r.seconds;
                return;
            }
        }

        static bool Ready(Coroutine c, bool endOfFrame)
        {
            if (c.wait is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame || c.frame >= Time.frameCount) return false;
            switch (c.wait)
            {
                case WaitForSeconds _: return Time.timeD >= c.until - 1e-6;
                case WaitForSecondsRealtime _: return Time.realtimeD >= c.until - 1e-6;
                // The coroutine resumes on the next frame once Block returns, whereas Unity
                // resumes it only when the operation reports it is done.
                case AsyncOperation op: op.Block(); return true;
                case WWW www: www.Block(); return true;
                case Coroutine other: return other.done;
                default: return true;
            }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var c in coroutines.ToArray())
                if (!c.done && Ready(c, endOfFrame)) Advance(c);
            coroutines.RemoveAll(c => c.done);
        }

        // ---- the frame ----

        public static void Step(float deltaTime)
        {
            Time.Advance(deltaTime);
            Input.BeginFrame();
            foreach (var mb in behaviours.ToArray())
                if (!mb.destroyed && !mb.started && mb.awoken && mb.enabledFlag && Live(mb.go))
                {
                    mb.started = true;
                    if (Call(mb, "Start") is IEnumerator routine) mb.StartCoroutine(routine);
                }
            foreach (var mb in behaviours.ToArray())
                if (!mb.destroyed && mb.started && mb.enabledFlag && Live(mb.go)) Call(mb, "Update");
            RunCoroutines(false);
            RunCoroutines(true);
            var dead = pendingDestroy.ToArray();
            pendingDestroy.Clear();
            foreach (var o in dead) DestroyNow(o);
            Input.EndFrame();
        }

        // ---- host commands ----

        public static GameObject Find(string path)
        {
            var segs = path.Split('/', StringSplitOptions.RemoveEmptyEntries);
            if (segs.Length == 0) return null;
            Transform cur = roots.FirstOrDefault(r => r.name == segs[0])?.transform;
            for (int i = 1; i < segs.Length && cur != null; i++)
            {
                var s = segs[i];
                if (s.All(char.IsDigit)) cur = int.TryParse(s, out int n) && n < cur.childCount ? cur.GetChild(n) : null;
                else cur = cur.children.FirstOrDefault(ch => ch.name == s);
            }
            return cur?.go;
        }

        public static bool Click(string path)
        {
            var g = Find(path);
            bool hidden = false;
            for (var t = g?.transform; t != null; t = t.parentT) hidden |= t.localScale == Vector3.zero;
            if (g == null || !g.activeInHierarchy || hidden)
            {
                Console.WriteLine("[Error] click: " + path + (g == null ? " not found" : hidden ? " is hidden" : " is inactive"));
                return false;
            }
            // OnMouseDown and OnMouseUp go straight to the object's behaviours without the
            // Collider and raycast hit that Unity needs, and OnMouseUpAsButton is not sent.
            foreach (var c in g.components.ToArray())
                if (c is MonoBehaviour mb) Call(mb, "OnMouseDown");
            foreach (var c in g.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed) Call(mb, "OnMouseUp");
            for (var t = g.transform; t != null; t = t.parentT)
            {
                // Unity delivers this click through an EventSystem raycast; here the target is
                // found only by path, and just the nearest object up the parents that has an
                // active handler receives it.
                var handlers = t.go.components.Where(c => c is IPointerClickHandler && (!(c is Behaviour b) || b.isActiveAndEnabled)).ToArray();
                if (handlers.Length == 0) continue;
                var data = new PointerEventData();
                foreach (var h in handlers)
                    if (!h.destroyed) Invoke(() => { ((IPointerClickHandler)h).OnPointerClick(data); return null; });
                break;
            }
            return true;
        }

        public static void SendKey(KeyCode key) { Input.pending.Add(key); }

        public static bool Type(string path, string text)
        {
            var t = Find(path)?.GetComponent<Text>();
            if (t == null)
            {
                Console.WriteLine("[Error] type: no Text at " + path);
                return false;
            }
            t.text = text;
            return true;
        }

        public static bool SendMessage(string path, string method, string arg = null)
        {
            var g = Find(path);
            if (g != null)
                foreach (var c in g.components.ToArray())
                {
                    var ms = c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance).Where(m => m.Name == method && m.GetParameters().Length <= 1).ToList();
                    var m = ms.FirstOrDefault(x => x.GetParameters().Length == (arg == null ? 0 : 1)) ?? ms.FirstOrDefault();
                    if (m == null) continue;
                    var ps = m.GetParameters();
                    var args = ps.Length == 0 ? null : new[] { Convert(arg, ps[0].ParameterType) };
                    Invoke(() => m.Invoke(c, args));
                    return true;
                }
            Console.WriteLine("[Error] send: no method " + method + " at " + path);
            return false;
        }

        static object Convert(string arg, System.Type type)
        {
            if (arg == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsEnum) return Enum.Parse(type, arg, true);
            return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
        }

        public static string PrintScreen()
        {
            var sb = new StringBuilder();
            sb.Append("== screen (timeScale ").Append(Time.timeScale.ToString(CultureInfo.InvariantCulture)).Append(") ==\n");
            foreach (var r in roots) Print(sb, r.transform, 0);
            sb.Append("== end ==");
            return sb.ToString();
        }

        static void Print(StringBuilder sb, Transform t, int depth)
        {
            if (!t.go.activeSelf) return;
            sb.Append(' ', depth * 2).Append(t.name);
            var text = t.go.GetComponent<Text>();
            if (text != null) sb.Append(" \"").Append((text.text ?? "").Replace("\n", "\\n")).Append('"');
            var image = t.go.GetComponent<Image>();
            if (image != null && image.sprite != null) sb.Append(" <").Append(image.sprite.name == "" ? "?" : image.sprite.name).Append('>');
            if (image != null && !image.color.Equals(Color.white)) sb.Append(' ').Append(image.color);
            if (t.localScale == Vector3.zero) sb.Append(" (hidden)");
            sb.Append('\n');
            foreach (var c in t.children) Print(sb, c, depth + 1);
        }
    }
}
