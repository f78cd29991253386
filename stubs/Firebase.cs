// Replacement for the Firebase Realtime Database client: the server can't be had here, so the data lives in one
// JSON tree, saved after each write to a file named after the database URL's host in the working directory,
// and read back from it when it is there. It uses no network.
using System;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace Firebase
{
    public class FirebaseApp
    {
        public static FirebaseApp DefaultInstance { get; } = new FirebaseApp();

        public AppOptions Options { get; } = new AppOptions();
    }

    public class AppOptions
    {
        public string DatabaseUrl { get; set; }
    }
}

namespace Firebase.Unity.Editor
{
    public static class FirebaseEditorExtensions
    {
        public static void SetEditorDatabaseUrl(this FirebaseApp app, string databaseUrl)
        {
            app.Options.DatabaseUrl = databaseUrl;
        }
    }
}

namespace Firebase.Database
{
    public class FirebaseDatabase
    {
        static FirebaseDatabase instance;
        static readonly JsonSerializerOptions indented = new JsonSerializerOptions { WriteIndented = true };

        readonly string file;
        JsonObject tree;

        FirebaseDatabase(string file)
        {
            this.file = file;
            tree = File.Exists(file) ? JsonNode.Parse(File.ReadAllText(file)).AsObject() : new JsonObject();
        }

        public static FirebaseDatabase DefaultInstance
        {
            get
            {
                string url = FirebaseApp.DefaultInstance.Options.DatabaseUrl;
                if (url == null)
                {
                    throw new InvalidOperationException("Firebase Database: no database URL is set for the default app");
                }
                string file = new Uri(url).Host + ".json";
                if (instance?.file != file)
                {
                    instance = new FirebaseDatabase(file);
                }
                return instance;
            }
        }

        public DatabaseReference RootReference => new DatabaseReference(this, "");

        public DatabaseReference GetReference(string path) => new DatabaseReference(this, path);

        internal object Read(string path)
        {
            // The replacement is reached whenever it is configured.
            if (path == ".info/connected")
            {
                return true;
            }
            JsonNode node = tree;
            foreach (string key in path.Split('/', StringSplitOptions.RemoveEmptyEntries))
            {
                node = (node as JsonObject)?[key];
            }
            return node?.DeepClone();
        }

        internal void Write(string path, string json)
        {
            string[] keys = path.Split('/', StringSplitOptions.RemoveEmptyEntries);
            JsonNode value = JsonNode.Parse(json);
            if (keys.Length == 0)
            {
                tree = value as JsonObject ?? new JsonObject();
            }
            else
            {
                JsonObject parent = tree;
                foreach (string key in keys[..^1])
                {
                    if (parent[key] is not JsonObject child)
                    {
                        parent[key] = child = new JsonObject();
                    }
                    parent = child;
                }
                parent[keys[^1]] = value;
            }
            File.WriteAllText(file, tree.ToJsonString(indented));
        }
    }

    public class DatabaseReference
    {
        readonly FirebaseDatabase database;
        readonly string path;

        internal DatabaseReference(FirebaseDatabase database, string path)
        {
            this.database = database;
            this.path = path;
        }

        public DatabaseReference Child(string pathString) => new DatabaseReference(database, path + "/" + pathString);

        public Task SetRawJsonValueAsync(string jsonValue)
        {
            // The write is saved to the file before this returns, so the task is already complete;
            // the client's task completes only once the server has taken the write.
            database.Write(path, jsonValue);
            return Task.CompletedTask;
        }

        // As the client does once it has reached the server, a handler is called a moment later, on another thread,
        // with the value at this path then.
        public event EventHandler<ValueChangedEventArgs> ValueChanged
        {
            // The client calls a handler again at each later change of the value; this stub calls
            // it only once.
            add { Task.Delay(100).ContinueWith(_ => value(this, new ValueChangedEventArgs(new DataSnapshot(database.Read(path))))); }
            // Removing a handler does nothing in this stub, while the client stops calling it.
            remove { }
        }
    }

    public class ValueChangedEventArgs : EventArgs
    {
        public ValueChangedEventArgs(DataSnapshot snapshot) => Snapshot = snapshot;

        public DataSnapshot Snapshot { get; }
    }

    public class DataSnapshot
    {
        public DataSnapshot(object value) => Value = value;

        public object Value { get; }
    }
}
