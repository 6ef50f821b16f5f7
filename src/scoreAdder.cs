/*
 * Each trigger entry adds one point to the shared score and refreshes the score and best-score
 * text.
 */
using UnityEngine;

[System.Serializable]
public class scoreAdder : MonoBehaviour
{

  public scoreAdder()
  {
  }

  public virtual   void Start()
  {
  }

  public virtual   void Update()
  {
  }

  public virtual   void OnTriggerEnter(Collider other)
  {
    control.thisTimeScore++;
    control.UpdateScore();
  }

  public virtual   void Main()
  {
  }
}
