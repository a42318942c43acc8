// Stand-in for Yarn Spinner for Unity. There is no story file: the host's input stands for what the
// running dialogue does, and RunCommand dispatches a <<command Object args>> line as the runner would.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Yarn.Unity
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class YarnCommandAttribute : Attribute
    {
        public string Name { get; }
        public YarnCommandAttribute(string name) { Name = name; }
    }

    public class InMemoryVariableStorage : MonoBehaviour
    {
        private readonly Dictionary<string, object> variables = new Dictionary<string, object>();

        public void SetValue(string variableName, string stringValue) => variables[variableName] = stringValue;
        public void SetValue(string variableName, float floatValue) => variables[variableName] = floatValue;
        public void SetValue(string variableName, bool boolValue) => variables[variableName] = boolValue;

        public bool TryGetValue<T>(string variableName, out T result)
        {
            bool found = variables.TryGetValue(variableName, out object value) && value is T;
            result = found ? (T)value : default;
            return found;
        }
    }

    public class DialogueRunner : MonoBehaviour
    {
        /// <summary>Shown while a dialogue runs, as the runner's dialogue view would be.</summary>
        public GameObject dialogueView;
        public bool IsDialogueRunning { get; private set; }

        public void StartDialogue(string startNode)
        {
            IsDialogueRunning = true;
            Engine.Report("dialogue " + name + ": " + startNode);
            if (dialogueView != null) dialogueView.SetActive(true);
        }

        public void Stop()
        {
            IsDialogueRunning = false;
            if (dialogueView != null) dialogueView.SetActive(false);
        }

        /// <summary>
        /// Runs "&lt;&lt;name Object args…&gt;&gt;": the method marked [YarnCommand("name")] on a component of
        /// the named object, private ones too, with its arguments converted. Built in: wait and stop.
        /// </summary>
        public static bool RunCommand(string line)
        {
            string[] words = line.Trim().TrimStart('<').TrimEnd('>').Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return false;
            if (words[0] == "wait" && words.Length == 2)
            {
                Engine.RunFor(float.Parse(words[1], CultureInfo.InvariantCulture));
                return true;
            }
            if (words[0] == "stop")
            {
                // Every runner found is stopped, not only the one whose dialogue ran the line.
                foreach (DialogueRunner runner in FindObjectsOfType<DialogueRunner>()) runner.Stop();
                return true;
            }
            GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
            if (target == null)
            {
                Engine.Report("error: no game object named " + (words.Length > 1 ? words[1] : "(none)") + " for <<" + words[0] + ">>");
                return false;
            }
            string[] args = words.Skip(2).ToArray();
            foreach (MonoBehaviour component in target.GetComponents<MonoBehaviour>())
            {
                for (Type t = component.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    MethodInfo method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.GetCustomAttribute<YarnCommandAttribute>()?.Name == words[0]);
                    if (method == null) continue;
                    ParameterInfo[] parameters = method.GetParameters();
                    // The count must match exactly, so an optional parameter cannot be left out as
                    // the runner allows.
                    if (parameters.Length != args.Length)
                    {
                        Engine.Report("error: <<" + words[0] + ">> takes " + parameters.Length + " arguments, not " + args.Length);
                        return false;
                    }
                    object[] values = parameters.Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
                    // The return value is dropped, so a command written as an iterator never runs,
                    // where the runner would start it as a coroutine and wait.
                    try { method.Invoke(component, values); }
                    catch (TargetInvocationException e) { Engine.Fail(e); }
                    return true;
                }
            }
            Engine.Report("error: no command <<" + words[0] + ">> on " + target.name);
            return false;
        }
    }
}
