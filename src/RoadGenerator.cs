/*
 * Streams pooled road pieces ahead of the player along decreasing z. Start places countPart pieces
 * beginning 30 units ahead of the player, and Update adds pieces as the player, or failing that
 * the AI car, nears the next slot. GenNext places a tunnel tile or exit while inside a tunnel, may
 * start a new tunnel, or else places a random road piece; it sends fog messages when a tunnel is
 * entered or left.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoadGenerator : MonoBehaviour {

	public RoadObject[] roadList;
	public RoadObject[] notRepeatList;
	[Space(10)]
	public RoadObject[] tunelEntrance;
	public RoadObject[] tunelTile;
	public RoadObject[] tunelExit;
	public int countPart = 3;
	public Vector3 startPosRoad;
	public float prefabWidth;
	private float posForGenNext;
	private Transform player;
	private Transform AIbot;

	public int minLenTunel = 7;
	public int maxLenTunel = 20;
	public int probabilityTunel = 30;
	private bool tunel = false;
	private int targetNumTunel;
	private int countTunel;

	private int lastObjectFromNotRepeat = -1;
	void Start () {
		player = GameManager.Instance.player.transform;
		RCC_AICarController bot = FindObjectOfType(typeof(RCC_AICarController)) as RCC_AICarController;
		if(bot)
			AIbot = bot.transform;
		gameObject.SendMessage ("DefaultFog", 10f, SendMessageOptions.DontRequireReceiver);
		posForGenNext = player.position.z + 30;
		for (int i = 0; i < countPart; i++) {
			GenNext ();
		}

	}
	
	// Update is called once per frame
	void Update () {
		// With countPart 3 and prefabWidth 50, a piece is added once the player's z drops below
		// posForGenNext + 100. The AI car is checked only when the player is not already in range.
		if (player.position.z < posForGenNext + (countPart-1) * prefabWidth) {
			GenNext ();
		}else if(AIbot)
			if (AIbot.position.z < posForGenNext + (countPart-1) * prefabWidth) {
				GenNext ();
			}
	}

	void GenNext()
	{
		Vector3 pos = new Vector3 (startPosRoad.x, startPosRoad.y, posForGenNext);
		if(tunel)
		{
			// The entrance resets countTunel to 0, so targetNumTunel tiles are placed before the
			// exit. The integer Random.Range excludes maxLenTunel, which gives 7 to 19 tiles by
			// default.
			if(countTunel >= targetNumTunel){
                tunelExit[Random.Range(0, tunelExit.Length)].InstObject(pos); 
                tunel = false;
                gameObject.SendMessage("DefaultFog", player.GetComponent<RCC_CarControllerV3>().speed, SendMessageOptions.DontRequireReceiver);
            }
			else tunelTile[Random.Range(0, tunelTile.Length)].InstObject(pos);
			countTunel ++;
		}else if (Random.Range (0, probabilityTunel) == 0 && Chapters.Instance.GetCurrentRace().mode != GameManager.GameMode.Police) {
			tunelEntrance [Random.Range (0, tunelEntrance.Length)].InstObject (pos);
			tunel = true;
			gameObject.SendMessage("TunelFog", player.GetComponent<RCC_CarControllerV3>().speed, SendMessageOptions.DontRequireReceiver);
			countTunel = 0;
			targetNumTunel = Random.Range (minLenTunel, maxLenTunel);
		}else
		{
			// rnd spans both lists. A notRepeatList index equal to the previous rnd falls back to
			// roadList, so with 4 road and 2 no-repeat entries, a second 5 in a row places
			// roadList[1].
			int rnd = Random.Range (0, roadList.Length + notRepeatList.Length);
			if (rnd < roadList.Length)
				roadList [rnd].InstObject (pos);
            else
            {
                if (lastObjectFromNotRepeat != rnd)
                    notRepeatList[rnd - roadList.Length].InstObject(pos);
                else
                    roadList[(rnd - roadList.Length) % roadList.Length].InstObject(pos);
            }

            lastObjectFromNotRepeat = rnd;

        }
		// Each piece moves the next slot one prefab width further down z.
		posForGenNext -= prefabWidth;
	}

    [System.Serializable]
    public class RoadObject
    {
        public GameObject prefab;
        public List<GameObject> objectsForPool;
        /// <summary>
        /// Reuses an inactive copy if there is one, otherwise instantiates a new copy and adds it
        /// to the list. The chosen copy is then activated and moved to pos.
        /// </summary>
        public void InstObject(Vector3 pos)
        {
            int countObjInScene = 0;
            if (HaveObjectForPool())
            {
                countObjInScene = GetObjectForPool();
            }
            else
            {
                objectsForPool.Add(Instantiate(prefab));
                countObjInScene = objectsForPool.Count - 1;
            }
            objectsForPool[countObjInScene].SetActive(true);
            objectsForPool[countObjInScene].transform.position = pos;
        }

        private int GetObjectForPool()
        {
            for (int i = 0; i < objectsForPool.Count; i++)
            {
                if (objectsForPool[i].activeInHierarchy == false)
                {
                    return i;
                }
            }
            return 0;
        }

        private bool HaveObjectForPool()
        {
            foreach (GameObject prefab in objectsForPool)
            {
                if (prefab.activeInHierarchy == false)
                    return true;
            }
            return false;
        }
    }
}
