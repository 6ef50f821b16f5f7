/*
 * Any trigger contact shows the play button and freezes the game by setting the time scale to 0.
 */
using UnityEngine;

[System.Serializable]
public class killbandtrigger : MonoBehaviour
{

  public killbandtrigger()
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
    print("GameOver");
    control.SetButtonPlayOn();
    Time.timeScale = 0f;
  }

  public virtual   void Main()
  {
  }
}
