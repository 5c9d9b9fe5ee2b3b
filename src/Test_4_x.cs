/*
 * Cycles a row of floor tiles. After a three-second delay, a coroutine endlessly drops each tile
 * with an iTween bounce, then moves it one unit past its neighbour along X and bounces it back up.
 * Because tile 0 follows the last tile, the row creeps forward in a loop. A Player collision
 * clears a one-shot flag.
 */
using UnityEngine;
using System.Collections;

public class Test_4_x : MonoBehaviour
{

    public GameObject[] NewFloor;
    GameObject NewFloors;
    bool isOnPooling = true;

    // Use this for initialization
    void Start()
    {
        // When no object has that name, the field stays null.
        if (GameObject.Find("NewFloors") != null)
        {
            NewFloors = GameObject.Find("NewFloors");
        }
        StartCoroutine(FloorMoveDown());
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            if (isOnPooling)
            {
                isOnPooling = false;
            }
        }
    }
    void FloorMoveUp(int i)
    {
        Hashtable hash = new Hashtable();
        // Relative move of one unit up, so a tile placed at y -1 ends near y 0.
        hash.Add("y", 1f);
        hash.Add("speed", 3.0f);
        hash.Add("easetype", iTween.EaseType.easeOutBounce);
        iTween.MoveBy(NewFloor[i].gameObject, hash);
    }

    IEnumerator FloorMoveDown()
    {
        yield return new WaitForSeconds(3f);
        // Never exits; it runs until the component or object stops.
        while (true)
        {
            for (int i = 0; i < NewFloor.Length; i++)
            {
                Hashtable hash = new Hashtable();
                hash.Add("y", -2f);
                hash.Add("speed", 2.0f);
                hash.Add("easetype", iTween.EaseType.easeOutBounce);
                iTween.MoveBy(NewFloor[i].gameObject, hash);
                // Waits 0.8 seconds after starting the drop, then teleports the tile.
                yield return new WaitForSeconds(0.8f);
                if (i == 0)
                {
                    // Tile 0 is placed after the last tile.
                    NewFloor[i].transform.position = new Vector3(NewFloor[NewFloor.Length - 1].transform.position.x + 1f, -1f, NewFloor[NewFloor.Length - 1].transform.position.z);
                    FloorMoveUp(i);
                }
                else
                {
                    // Tile i lands one unit past tile i-1 in X; if tile 1 is at x 5, tile 2 goes
                    // to x 6.
                    NewFloor[i].transform.position = new Vector3(NewFloor[i - 1].transform.position.x + 1f, -1f, NewFloor[i - 1].transform.position.z);
                    FloorMoveUp(i);
                }
            }
        }
    }
}
