/*
 * Plays the named clip on this object's Animation component when called.
 */
using UnityEngine;

[System.Serializable]
public class ninja : MonoBehaviour
{

  public ninja()
  {
  }

  public virtual   void PlayAnimationClip(string anim)
  {
    GetComponent<Animation>().Play(anim);
  }

  public virtual   void Main()
  {
  }
}
