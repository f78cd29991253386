// Plays Unity's part for the scripts: it builds what the scenes hold, sends Awake and Start, then turns each
// input line "<handler> [text]" into the player's tap, runs one frame and shows the screen.
using System;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Each pass of the input loop below counts as one frame of this length for any script that scales
// by Time.deltaTime.
Time.deltaTime = 1f / 60;
var spots = new SpotsDistanceController { distance = new Text(), north = new GameObject("north").transform, east = new GameObject("east").transform, south = new GameObject("south").transform, west = new GameObject("west").transform, origin = new GameObject("origin").transform };
// Every public InputField of the controller gets its own widget, and the list is kept so that each
// pass can print the panel's texts by field name.
FieldInfo[] panel = typeof(SpotsDistanceController).GetFields().Where(field => field.FieldType == typeof(InputField)).ToArray();
foreach (FieldInfo field in panel)
{
    field.SetValue(spots, new InputField());
}
// ResetScene's rotate handlers turn the object tagged dig.
var model = new GameObject("model") { tag = "dig" };
var settings = new SettingsController { AppVersion = new Text(), buildCode = 7 };
MonoBehaviour[] scripts = { spots, new SettingOpend(), new ResetScene(), settings, new SwitchScene() };
// Every script gets Awake before any script gets Start; a script without the method is skipped by
// the stub's SendMessage.
Array.ForEach(scripts, script => script.SendMessage("Awake"));
Array.ForEach(scripts, script => script.SendMessage("Start"));

string line;
while ((line = Console.ReadLine()) != null)
{
    // Only the first space splits, so in writeNewViews {"count": 1, "deviceId": "d2"} the whole
    // JSON stays one text, and a bare handler name leaves text null.
    string[] words = line.Trim().Split(' ', 2);
    string handler = words[0], text = words.Length > 1 ? words[1] : null;
    // DeclaredOnly keeps inherited MonoBehaviour members such as SendMessage from matching; the
    // first script in the array that declares the method handles it.
    MonoBehaviour owner = scripts.FirstOrDefault(script => script.GetType().GetMethod(handler, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null);
    MethodInfo call = typeof(FirebaseScript).GetMethod(handler, BindingFlags.Public | BindingFlags.Static);
    try
    {
        if (owner != null)
        {
            // The spots handlers read their number from the distance field, so the text goes there
            // before the call; a line with no text sets it to null.
            spots.distance.text = text;
            owner.SendMessage(handler);
        }
        else if (call != null)
        {
            // A method with a parameter gets the text as UserData JSON with fields included;
            // missing text gives an empty object.
            object[] user = call.GetParameters().Length == 0 ? null : new object[] { JsonSerializer.Deserialize<UserData>(text ?? "{}", new JsonSerializerOptions { IncludeFields = true }) };
            object result = call.Invoke(null, user);
            if (result != null) Console.WriteLine("returned: " + result);
        }
        else
        {
            Console.WriteLine("no script has " + handler);
        }
    }
    catch (Exception e)
    {
        // Invoke wraps what the method throws, so the inner exception's message is the one shown.
        Console.Error.WriteLine((e.InnerException ?? e).Message);
    }
    // Update runs after every line, even after an unknown handler or a failed call.
    Array.ForEach(scripts, script => script.SendMessage("Update"));
    Console.WriteLine($"spots: north {spots.north.localPosition} east {spots.east.localPosition} south {spots.south.localPosition} west {spots.west.localPosition} origin {spots.origin.localPosition}");
    Console.WriteLine("panel: " + string.Join(" ", panel.Select(field => field.Name + "=" + ((InputField)field.GetValue(spots)).text)));
    Console.WriteLine($"model: {model.transform.eulerAngles}  label: {settings.AppVersion.text}  orientation: {Screen.orientation}  scene: {SceneManager.requestedScene}");
}
// End of input counts as the scripts being disabled, and the orientation they leave is printed
// last.
Array.ForEach(scripts, script => script.SendMessage("OnDisable"));
Console.WriteLine("orientation: " + Screen.orientation);
