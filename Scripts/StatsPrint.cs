using UnityEngine;
using WebRtcCSharp;
using System.IO;

/// <summary>
/// The plugins native library generates a json with many information every second. This helper script
/// prints and/or writes that information to the drive.
/// </summary>
public class StatsPrint : MonoBehaviour
{
    /// <summary>
    /// Optional: Write stream stats to the drive. Note that the file will be written to the root of the project
    /// </summary>
    public bool _WriteToFile = false;

    /// <summary>
    /// Only the id field is read from the stats JSON. JsonUtility ignores all other fields.
    /// </summary>
    private class PeerDump
    {
        public string id;
    }
	// Use this for initialization
	void Start ()
	{
		
	}

    void OnEnable()
    {
        Debug.Log("Printing debug info from native webrtc library ...");
        // Stats are collected only while this component is enabled. OnDisable switches collection
        // off again.
        GlobalStats.SetActive(true);
    }

    // Update is called once per frame
    void Update ()
    {
        // At most one stats entry is dequeued per frame, so a backlog drains over several frames.
        if (GlobalStats.HasStats())
        {

            string json = GlobalStats.Dequeue();
            

            Debug.Log(json);

            if (_WriteToFile)
            {
                PeerDump d = JsonUtility.FromJson<PeerDump>(json);
                if (string.IsNullOrEmpty(d.id))
                {
                    Debug.LogWarning("unexpected json fromat received. Dumping to unexpected.json");
                    d.id = "unexpected";
                }else
                    Debug.Log("Dump for peer " + d.id + ".json");

                // Writes "<id>.json" relative to the working directory. Each write replaces the
                // previous file for that peer, so only the latest stats remain.
                File.WriteAllText(d.id + ".json", json);
            }

        }
	}

    void OnDisable()
    {
        Debug.Log("stop printing debug info from native webrtc library ...");
        GlobalStats.SetActive(false);
    }
}
