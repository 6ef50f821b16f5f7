/*
 * Each late update, copies the bird's x position onto this object, leaving y and z unchanged.
 */
using UnityEngine;

[System.Serializable]
public class camJS : MonoBehaviour
{

  public camJS()
  {
  }

  public GameObject bird;

  public virtual   void Start()
  {
  }

  public virtual   void LateUpdate()
  {
    Vector3 tempVect = transform.position;

    tempVect.x = bird.transform.position.x;

    transform.position = tempVect;
  }

  public virtual   void Main()
  {
  }
}
