/*
 * Starts the object at a random z rotation and spins it at 60 degrees per second.
 */
using UnityEngine;

[System.Serializable]
public class killbandrotate : MonoBehaviour
{

  public killbandrotate()
  {
  }

  private bool rightOrLeft;

  public virtual   void Start()
  {
    transform.Rotate(Vector3.forward * Random.Range(0, 360));
    rightOrLeft = randomBoolean();
  }

  public virtual   void Update()
  {
    // The direction stays fixed because rightOrLeft is set only in Start.
    transform.Rotate(new Vector3(0, 0, turnDirection()) * Time.deltaTime * 60);
  }

  public virtual   bool randomBoolean()
  {
    return Random.value >= 0.5;
  }

  public virtual   int turnDirection()
  {
    return rightOrLeft ? 1 : -1;
  }

  public virtual   void Main()
  {
  }
}
