/*
 * Records installation and view events in the Firebase Realtime Database. InitializeFirebase sets
 * the database URL the editor client uses. writeNewInstallation and writeNewViews stamp the passed
 * UserData with a new key and times, serialize it with JsonUtility, and set it under
 * "installations" or "views" at that key. Before writing, writeNewViews calls ConnectionStatus,
 * which returns a static flag kept by a listener on the ".info/connected" path. When that flag
 * says offline, it re-runs InitializeFirebase instead of writing.
 */
using EntityModel.Models;
using Firebase.Database;
using Firebase.Unity.Editor;
using System;
using UnityEngine;

public class FirebaseScript
{
    private static bool isConnected = true; // until the connected callback first answers; a write made offline waits in the client
    private static EventHandler<ValueChangedEventArgs> ab;

    /// <summary>
    /// This 'll load the firebase service configs
    /// </summary>
    public static void InitializeFirebase()
    {
        Firebase.FirebaseApp app = Firebase.FirebaseApp.DefaultInstance;

        app.SetEditorDatabaseUrl("https://ar-showcase-db.example/");
        // A URL taken from the app's options replaces the fixed default set just above.
        if (app.Options.DatabaseUrl != null)
        {
            app.SetEditorDatabaseUrl(app.Options.DatabaseUrl);
            
        }
        Debug.Log("initilization");
    }


    /// <summary>
    /// This will write the installation details in firbase 
    /// </summary>
    /// <param name="user"></param>
    public static void writeNewInstallation(UserData user)
    {
        long ticks = System.DateTime.Now.Ticks;
        string uuid = Guid.NewGuid().ToString();
        // Joining local ticks with a new GUID keeps keys distinct even for two calls made in the
        // same tick.
        string key = ticks.ToString() + '-' + uuid;
        // These three fields are overwritten on the caller's object, so the same UserData holds
        // the values of the last write.
        user.userId = key;
        user.dateTime = DateTime.UtcNow.ToString("yyyy/MM/dd HH:mm:ss");
        user.timeStamp = DateHelper.DateTimeToUnixTimestamp(DateTime.Now);
        DatabaseReference reference = FirebaseDatabase.DefaultInstance.RootReference;
        string instalationdata = JsonUtility.ToJson(user);
        // The returned task is not awaited, so the method returns before the write completes and
        // any failure is not seen here.
        reference.Child("installations").Child(user.userId).SetRawJsonValueAsync(instalationdata);


    }

    public static void writeNewViews(UserData user)
    {

        if (ConnectionStatus())
        {
            long ticks = System.DateTime.Now.Ticks;
            string uuid = Guid.NewGuid().ToString();
            string key = ticks.ToString() + '-' + uuid;
            user.userId = key;
            user.dateTime = DateTime.UtcNow.ToString("yyyy/MM/dd HH:mm:ss");
            user.timeStamp = DateHelper.DateTimeToUnixTimestamp(DateTime.Now);
            DatabaseReference reference = FirebaseDatabase.DefaultInstance.RootReference;
            string viewData = JsonUtility.ToJson(user);
            Debug.Log("internet is working"+viewData);
            reference.Child("views").Child(user.userId).SetRawJsonValueAsync(viewData);

        }
        else{
            // In this branch the view is neither written nor kept for later; it is dropped.
            InitializeFirebase();
Debug.Log("internet is working in elsee");
        }



    }


    public static bool ConnectionStatus(){
 DatabaseReference reference = null;
 try{
 reference = FirebaseDatabase.DefaultInstance.GetReference(".info/connected");

            // Each call adds another handler. The flag only changes when the database reports a
            // connection change, so the value returned below is whatever an earlier callback
            // cached, or the initial true.
            reference.ValueChanged += (sender, fb) =>
            {
                isConnected = (bool)fb.Snapshot.Value;
                Debug.Log("internet is working" + isConnected);
            };  
            return isConnected;
        } catch (Exception e){
            Debug.Log("Something went wrong with your connection, please try again later" + e.Message);
            // Any exception while getting the reference counts as offline.
            return false;
            
        }
}

}
