/*
 * Once startHorn runs, eases the attached AudioSource's volume toward target_volume every frame by
 * deltaT times frame time, without ever stopping.
 */
using UnityEngine;

public class IncreaseCityVolume : MonoBehaviour
{
    private AudioSource airhorn;
    public float target_volume;
    public float deltaT;
    bool hornOn = false;
    
    // Use this for initialization
    void Start()
    {
        airhorn = GetComponent < AudioSource > ();

    }
    
    // Update is called once per frame
    void Update()
    {
        if(hornOn)
        {
            airhorn.volume = Mathf.Lerp(airhorn.volume, target_volume, deltaT * Time.deltaTime);
            
            
        }
    }

    public void startHorn()
    {
        hornOn = true;
    }
}
