/*
 * Records and replays a transform's path. While saveData is set, each physics step appends the
 * object's position and rotation. Pressing Y writes them to a StreamingAssets file named after the
 * object, one line per step with six space-separated numbers: position, then Euler angles. Awake
 * loads that file, if present, into fromFile. With enabledData on and saveData off, each step
 * pulls the object toward the next point and sets its rotation outright.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

public class ReplayMoveObjects : MonoBehaviour
{

    [System.Serializable]
    public class Point
    {
        public Vector3 pos;
        public Quaternion rot;

        public Point(Vector3 posIni, Quaternion rotIni)
        {
            pos = posIni;
            rot = rotIni;
        }
    }

    public Transform objectForMove;
    List<Point> toSave = new List<Point>();
    List<Point> fromFile = new List<Point>();
    public bool saveData;
    public bool enabledData;
    /// <summary>
    /// This is the count of recorded steps while saving and the playback index while replaying.
    /// </summary>
    int currentFrame = 0;

    // Use this for initialization
    void Awake()
    {
        if (!objectForMove)
            objectForMove = transform;

        ReadFromFile();
    }
    
    // Update is called once per frame
    void FixedUpdate()
    {
        if (saveData)
        {
            toSave.Add(new Point(objectForMove.position, objectForMove.rotation));
            currentFrame++;
        }
        else if (enabledData && fromFile.Count > 0)
        {
            // The object moves a tenth of the remaining gap each step, so it trails the recording:
            // 10 units away, it moves 1 unit.
            objectForMove.position = Vector3.Lerp(objectForMove.position, fromFile[currentFrame].pos, .1f);
            objectForMove.rotation = fromFile[currentFrame].rot;
            // The last point is held once it is reached.
            if (currentFrame < fromFile.Count - 1)
                currentFrame++;
        }

        if (Input.GetKeyDown(KeyCode.Y))
            WriteInFile();
    }

    void WriteInFile()
    {
        string destination = Application.streamingAssetsPath + "/" + objectForMove.name + ".data";
        string[] lines = new string[toSave.Count];
        
        if (!File.Exists(destination))
        {
            // File.Create returns an open stream, which is disposed so WriteAllLines can open the
            // file.
            File.Create(destination).Dispose();
        }

        for (int i = 0; i < toSave.Count; i++)
        {
            lines[i] = string.Empty + toSave[i].pos.x;
            lines[i] += " " + toSave[i].pos.y;
            lines[i] += " " + toSave[i].pos.z;
            lines[i] += " " + toSave[i].rot.eulerAngles.x;
            lines[i] += " " + toSave[i].rot.eulerAngles.y;
            lines[i] += " " + toSave[i].rot.eulerAngles.z;
        }

        File.WriteAllLines(destination, lines);
        
        Debug.Log("Save data in file \n" + lines);
    }

    void ReadFromFile ()
    {
        string destination;
        string[] stringPoints;

        if(Application.isMobilePlatform)
            destination = Application.streamingAssetsPath + "/" + objectForMove.name + ".data";
        else
            destination = "file:///" + Application.streamingAssetsPath + "/" + objectForMove.name + ".data";

        // Without a file, fromFile stays empty and nothing plays back. The file's path is tested, not the URL read below.
        if (!File.Exists(Application.streamingAssetsPath + "/" + objectForMove.name + ".data"))
            return;

        WWW www = new WWW(destination);

        // This spins until the load completes, so Awake blocks until the whole file is read.
        while (!www.isDone) { }

        // Each line must split into six numbers; the empty line after the last one is skipped.
        stringPoints = www.text.Split(new[] { "\n"[0] }, StringSplitOptions.RemoveEmptyEntries);

        for(int i = 0; i < stringPoints.Length; i++)
        {
            // The line is split on single spaces, so it needs at least six entries for indices 0
            // to 5.
            string[] parse = stringPoints[i].Split(" "[0]);
            fromFile.Add(new Point(new Vector3(Convert.ToSingle(parse[0]), Convert.ToSingle(parse[1]), Convert.ToSingle(parse[2])),
                Quaternion.Euler(Convert.ToSingle(parse[3]), Convert.ToSingle(parse[4]), Convert.ToSingle(parse[5]))));
        }
    }
}
