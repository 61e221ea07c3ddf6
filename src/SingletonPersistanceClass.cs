/*
 * On Awake, looks for an active object with each of four tags and instantiates the assigned prefab
 * only when none is found, one tag after another in a fixed order.
 */
using UnityEngine;

public class SingletonPersistanceClass : MonoBehaviour
{
    //audio
    public GameObject soundManagerInstance;
    //score algorithm
    public GameObject scoreManagerInstance;
    //admob
    public GameObject admobManagerInstance;
    //firebase
    public GameObject firebaseManagerInstance;


    void Awake()
    {
        // A null result means no active object carries the tag, since inactive tagged objects are
        // not found.
        GameObject soundInstance = GameObject.FindGameObjectWithTag("sound");
        if(soundInstance == null)
        {
            // The created copy is not stored in any field.
            Instantiate(soundManagerInstance);
        }
        GameObject scoreManagerInstanceLocal = GameObject.FindGameObjectWithTag("score");
        if(scoreManagerInstanceLocal == null)
        {
            Instantiate(scoreManagerInstance);
        }
        GameObject adMobInstance = GameObject.FindGameObjectWithTag("admob");
        if (adMobInstance == null)
        {
            Instantiate(admobManagerInstance);
        }
        GameObject firebaseInstance = GameObject.FindGameObjectWithTag("firebase");
        if(firebaseInstance == null)
        {
            Instantiate(firebaseManagerInstance);
        }
    }
}
