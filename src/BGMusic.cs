/*
 * Fades each AudioSource on this object toward its own target volume. transition stores a target
 * and fade time per index, and Update eases any source not yet at its target. Start allocates
 * those arrays and silences every source, so it must run before transition is called.
 */
using UnityEngine;

public class BGMusic : MonoBehaviour {

    private AudioSource[] music;

    private float[] transitionTargetVol;
    private float[] transitionLerpTime;

    void Awake() {
        DontDestroyOnLoad(this); // object is kept in scene change
    }

    void Start () {
        music = GetComponents<AudioSource>();

        transitionTargetVol = new float[music.Length];
        transitionLerpTime = new float[music.Length];

        foreach (AudioSource mu in music){
            mu.volume = 0;
        }
    }

    void Update () { 
        for (int i = 0; i < music.Length; i++){
            if (music[i].volume != transitionTargetVol[i]){
                volLerp(i, transitionTargetVol[i], transitionLerpTime[i]);
            }
        }
    }

    void volLerp(int index, float targetVol, float lerpTime){
        if (lerpTime != 0){
            if(music[index].volume != targetVol) {
                // Each frame closes deltaTime/lerpTime of the remaining gap, so the fade slows as
                // it nears the target. With lerpTime 2 and 0.02 s frames, it closes 1% per frame.
                music[index].volume = Mathf.Lerp(music[index].volume, targetVol, Time.deltaTime / lerpTime);
            } 
        }
        else{
            music[index].volume = targetVol;
            return;
        } 
    }

    // sets up change in volume not as distracting
    public void transition(int index, float targetVol, float lerpTime){
        transitionTargetVol[index] = targetVol;
        transitionLerpTime[index] = lerpTime;
    }
}
