/*
 * Turns a trigger volume into a timed parking spot. While an accepted object stays inside, an
 * on-screen bar fills. When the bar is full, the spot reports to the LevelsArchitecture on its
 * parent through Parking_Done and switches itself off. Which tags count depends on the level read
 * from PlayerPrefs and on the parent's Counter, where Counter 1 means the level's first spot is
 * active. Leaving the trigger hides the bar and resets its fill, so the stay must be unbroken.
 */
using UnityEngine;
using UnityEngine.UI;

public class Parking : MonoBehaviour 
{   
    /// <summary>
    /// Set on the level's final spot. It is passed to Parking_Done, which then ends the level
    /// instead of opening the next spot.
    /// </summary>
    public bool last;
    public GameObject ParkingBar;

    int levelNumber;
    public float speed = 0.5f;

    void Start()
    {
        // Read once, from the same key LevelsArchitecture and the menu use.
        levelNumber = PlayerPrefs.GetInt("Selected_level",1);
    }

    void OnTriggerEnter(Collider other)
    {
        // The first spot in levels 2, 6, 7, 11 and 14 reacts only to the Player tag. Other spots
        // also accept Vehicle.
        if(gameObject.transform.parent.GetComponent<LevelsArchitecture>().Counter == 1 && (levelNumber == 2 || levelNumber == 7  || levelNumber == 6  || levelNumber == 14  || levelNumber == 11 ))
        {
			if (other.gameObject.tag == "Player") {
				ParkingBar.SetActive (true);
			}
        }
        else
        {
			if (other.gameObject.tag == "Vehicle" || other.gameObject.tag == "Player") {
				ParkingBar.SetActive (true);
			}
        }


    }
    void OnTriggerExit(Collider other)
    {
        // Exit mirrors the enter rules, with one difference: outside the first spot of levels 2,
        // 6, 7, 11 and 14, the Robot tag also clears the bar.
        if (gameObject.transform.parent.GetComponent<LevelsArchitecture>().Counter == 1)
        {
            if (levelNumber == 2 || levelNumber == 11 || levelNumber == 6 || levelNumber == 7 || levelNumber == 14)
            {
                if (other.gameObject.tag == "Player")
                {
                    ParkingBar.SetActive(false);
                    ParkingBar.GetComponent<Image>().fillAmount = 0;

                }
            }else
            {
				if (other.gameObject.tag == "Vehicle" || other.gameObject.tag == "Player" || other.gameObject.tag == "Robot") {
					ParkingBar.SetActive(false);
					ParkingBar.GetComponent<Image>().fillAmount = 0;
				}
            }
        }
        else
        {
			if (other.gameObject.tag == "Vehicle" || other.gameObject.tag == "Player" || other.gameObject.tag == "Robot") {
				ParkingBar.SetActive(false);
				ParkingBar.GetComponent<Image>().fillAmount = 0;
			}
        }


    }

    void OnTriggerStay(Collider other)
    {
        // Each physics step inside the trigger adds 0.1 to the bar. Image.fillAmount is clamped to
        // 1, so after about ten steps the == 1 check passes. Counter is read on every call, and
        // Parking_Done advances it before this spot switches itself off.
        if (gameObject.transform.parent.GetComponent<LevelsArchitecture>().Counter == 1)
        {
            if (levelNumber == 2 || levelNumber == 6 || levelNumber == 11 || levelNumber == 7 || levelNumber == 14)
                
            {

                if (other.gameObject.tag == "Player")
                {
                    if (ParkingBar.GetComponent<Image>().fillAmount == 1)
                    {
                        if (last)
                        {

                            gameObject.transform.parent.GetComponent<LevelsArchitecture>().Parking_Done(true);
                        }
                        else
                        {
                            gameObject.transform.parent.GetComponent<LevelsArchitecture>().Parking_Done(false);

                        }


                        // An inactive object gets no further trigger calls, and the shared bar is
                        // cleared and hidden.
                        gameObject.SetActive(false);

                        ParkingBar.GetComponent<Image>().fillAmount = 0;
                        ParkingBar.SetActive(false);
                    }
                    else
                    {
                        ParkingBar.GetComponent<Image>().fillAmount += 0.1f;
                    }
                }
            }
            else
            {
				// On the first spot in other levels, Vehicle always counts, and Player and Robot
				// count in every level except 4.
				if (other.gameObject.tag == "Vehicle" || (levelNumber != 4 && (other.gameObject.tag == "Player" || other.gameObject.tag == "Robot")))
                {
                    if (ParkingBar.GetComponent<Image>().fillAmount == 1)
                    {
                        if (last)
                        {

                            gameObject.transform.parent.GetComponent<LevelsArchitecture>().Parking_Done(true);
                        }
                        else
                        {
                            gameObject.transform.parent.GetComponent<LevelsArchitecture>().Parking_Done(false);

                        }


                        gameObject.SetActive(false);

                        ParkingBar.GetComponent<Image>().fillAmount = 0;
                        ParkingBar.SetActive(false);
                    }
                    else
                    {
                        ParkingBar.GetComponent<Image>().fillAmount += 0.1f;
                    }
                }
            }
        }
        else
        {
            // Later spots in level 4 accept only Vehicle; in other levels any of the three tags
            // counts.
            if (levelNumber == 4)
            {
                if (other.gameObject.tag == "Vehicle" )
                {
                    if (ParkingBar.GetComponent<Image>().fillAmount == 1)
                    {
                        if (last)
                        {

                            gameObject.transform.parent.GetComponent<LevelsArchitecture>().Parking_Done(true);
                        }
                        else
                        {
                            gameObject.transform.parent.GetComponent<LevelsArchitecture>().Parking_Done(false);

                        }


                        gameObject.SetActive(false);

                        ParkingBar.GetComponent<Image>().fillAmount = 0;
                        ParkingBar.SetActive(false);
                    }
                    else
                    {
                        ParkingBar.GetComponent<Image>().fillAmount += 0.1f;
                    }
                }


            }
            else{
				if (other.gameObject.tag == "Vehicle" || other.gameObject.tag == "Player" || other.gameObject.tag == "Robot" ) {
					if (ParkingBar.GetComponent<Image>().fillAmount == 1) {
						if (last) {

							gameObject.transform.parent.GetComponent<LevelsArchitecture>().Parking_Done (true);
						} else {
							gameObject.transform.parent.GetComponent<LevelsArchitecture>().Parking_Done (false);

						}


						gameObject.SetActive (false);

						ParkingBar.GetComponent<Image> ().fillAmount = 0;
						ParkingBar.SetActive (false);
					} else {
						ParkingBar.GetComponent<Image> ().fillAmount += 0.1f;
					}
				}
            }
        }

    }

}
