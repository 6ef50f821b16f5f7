/*
 * Reads touches to drive the bird: holding the left button moves it right, tapping the right
 * button sets an upward velocity, and releasing over the play button reloads scene 0. Static
 * fields hold the alive flag, the score and the UI objects so other scripts can update them. Start
 * must run before UpdateScore or SetButtonPlayOn, because it looks those objects up by name.
 */
using UnityEngine;

[System.Serializable]
public class control : MonoBehaviour
{

  public control()
  {
  }

  public GameObject bird;

  [System.NonSerialized]
  public static bool birdisalive;
  public bool moveForward;
  /// <summary>
  /// Finger id that began on the left button; only that finger's release stops forward motion.
  /// </summary>
  int leftFinger;
  public GameObject buttonLeft;
  public GameObject buttonRight;
  [System.NonSerialized]
  public static GameObject buttonPlay;
  public GameObject helpSignL;
  public GameObject helpSignR;
  [System.NonSerialized]
  public static GameObject bestScoreObject;
  [System.NonSerialized]
  public static GameObject scoreObject;
  [System.NonSerialized]
  public static int thisTimeScore;

  public virtual   void Start()
  {
    birdisalive = true;
    scoreObject = GameObject.Find("thisGameScore");
    bestScoreObject = GameObject.Find("bestScore");
    buttonPlay = GameObject.Find("ButtonPlay");
    buttonPlay.SetActive(false);
    // Restores normal time, since the game-over trigger sets it to 0 before the reload.
    Time.timeScale = 1f;
    thisTimeScore = 0;
    UpdateScore();
  }

  public virtual   void Update()
  {
    if (moveForward)
    {
      bird.transform.Translate(Vector3.right * 3 * Time.deltaTime);
    }

    if (birdisalive)
    {
      for (int i = 0; i < Input.touchCount; i++)
      {
        Ray ray = Camera.main.ScreenPointToRay(Input.touches[i].position);
        RaycastHit hitInfo = new RaycastHit();
        // Both touch phases below use this hit; on a miss, hitInfo.collider stays null.
        Physics.Raycast(ray, out hitInfo, 20f);
        if (Input.touches[i].phase == TouchPhase.Began)
        {
          if (hitInfo.collider == buttonLeft.GetComponent<Collider>())
          {
            moveForward = true;
            leftFinger = Input.touches[i].fingerId;
            if (helpSignL.activeInHierarchy)
            {
              helpSignL.SetActive(false);
            }

          }


          if (hitInfo.collider == buttonRight.GetComponent<Collider>())
          {
            bird.GetComponent<Rigidbody>().velocity = new Vector3(0f, 4.5f, 0f);
            if (helpSignR.activeInHierarchy)
            {
              helpSignR.SetActive(false);
            }

          }

        }


        if (Input.touches[i].phase == TouchPhase.Ended || Input.touches[i].phase == TouchPhase.Canceled)
        {
          if (Input.touches[i].fingerId == leftFinger)
          {
            moveForward = false;
          }


          // The scene reloads only on Ended over the play collider, not on Canceled.
          if (hitInfo.collider == buttonPlay.GetComponent<Collider>() && Input.touches[i].phase == TouchPhase.Ended)
          {
            Application.LoadLevel(0);
          }

        }

      }

    }
  }

  public static void UpdateScore()
  {
    scoreObject.GetComponent<TextMesh>().text = thisTimeScore.ToString();
    // Best score is raised only when exceeded; GetInt yields 0 if unset.
    if (thisTimeScore > PlayerPrefs.GetInt("BestScore"))
    {
      PlayerPrefs.SetInt("BestScore", thisTimeScore);
    }

    bestScoreObject.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("BestScore").ToString();
  }

  public static void SetButtonPlayOn()
  {
    buttonPlay.SetActive(true);
  }

  public virtual   void Main()
  {
  }
}
