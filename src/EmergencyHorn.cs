/*
 * Sounds an alarm: startHorn plays the clip once at 0.6 volume. Update stops the source after
 * stopClip seconds, restarts it looping, then eases its volume toward target_volume.
 */
using UnityEngine;

public class EmergencyHorn : MonoBehaviour {

    private AudioSource airhorn;
    public float target_volume;
    public float stopClip;
    public float deltaT;
    bool playedOnce = false;
    bool hornOn = false;
    float timer = 0;

    public AudioClip airhornClip;
   
    // Use this for initialization
    void Start () {
        airhorn = GetComponent<AudioSource>();

    }
	
	// Update is called once per frame
	void Update () {
        timer += Time.deltaTime;
        if (hornOn && !playedOnce && timer > stopClip)
        {
           airhorn.Stop();
        }
        if(hornOn && !airhorn.isPlaying)
        {
            playedOnce = true;
            airhorn.Play();
            airhorn.loop = true;
        }
        else if(playedOnce && airhorn.isPlaying)
        {
            // Each frame closes deltaT times frame time of the gap; deltaT 1 at 60 fps is about
            // 1.7%.
            airhorn.volume=Mathf.Lerp(airhorn.volume,target_volume,deltaT*Time.deltaTime);
        }
        
        
    }

    public void startHorn()
    {

	    airhorn.PlayOneShot(airhornClip, 0.6f);
        hornOn = true;
        timer = 0;
    }
}
