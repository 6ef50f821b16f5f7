/*
 * Every 0.2 seconds, spawns a tube 4 units past the last one, at a random y offset.
 */
using UnityEngine;

[System.Serializable]
public class createTubeJS : MonoBehaviour
{

  public createTubeJS()
  {
  }

  public GameObject theTube;
  public float hasGenerate;

  public virtual   void Start()
  {
    hasGenerate = hasGenerate + 4;

    InvokeRepeating("createTube", 0.1f, 0.2f);
  }

  public virtual   void Update()
  {
  }

  public virtual   void createTube()
  {
    // Spawns only near the last tube; e.g. with hasGenerate 12, it spawns once x exceeds 4 and the
    // new tube goes at 16.
    if (!(transform.position.x > hasGenerate - 8))
    {
      return;
    }

    hasGenerate = hasGenerate + 4;

    float pipeRandom = Random.Range(-1.5f, 1.5f);

    GameObject tube = Instantiate(theTube, new Vector3(hasGenerate, pipeRandom, 0), Quaternion.identity);
    Transform startSea = tube.transform.Find("startSea");
    Vector3 tempVect = startSea.position;

    // Cancels the offset for this child.
    tempVect.y = startSea.position.y - pipeRandom;

    startSea.position = tempVect;
  }

  public virtual   void Main()
  {
  }
}
