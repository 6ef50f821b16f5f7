/*
 * Once a second, destroys this object when its squared distance to the main camera exceeds 300,
 * about 17.3 units.
 */
using UnityEngine;

[System.Serializable]
public class destroytubes : MonoBehaviour
{

  public destroytubes()
  {
  }

  public GameObject cam;

  public virtual   void Start()
  {
    cam = GameObject.FindWithTag("MainCamera");
    InvokeRepeating("checkDist", 1, 1);
  }

  public virtual   void Update()
  {
  }

  public virtual   void checkDist()
  {
    if (!((transform.position - cam.transform.position).sqrMagnitude > 300))
    {
      return;
    }

    Destroy(gameObject);
  }

  public virtual   void Main()
  {
  }
}
