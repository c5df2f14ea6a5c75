/*
 * Shows the sprite and runs its animation at half speed while the chosen key is held, and hides
 * the sprite once five seconds pass without it.
 */
using UnityEngine;

public class AnimationScript : MonoBehaviour {

    public KeyCode KeytoActivate;

    Animator myAnimator;
    SpriteRenderer mySpriteRenderer;
    float Reftime;
    bool bObjectEnabled;
    // Use this for initialization
    void Start () {
        myAnimator = GetComponent<Animator>();
        mySpriteRenderer = GetComponent<SpriteRenderer>();
        mySpriteRenderer.enabled=false;
        bObjectEnabled=false;
        myAnimator.speed=0f;
    }
	
	// Update is called once per frame
	void Update () {

        if(Input.GetKey(KeytoActivate)) {
            mySpriteRenderer.enabled=true;
            bObjectEnabled=true;
            myAnimator.speed=0.5f;
            myAnimator.Play(string.Empty);
            // Refreshed each held frame: key released at 10 s hides the sprite after 15 s.
            Reftime=Time.time;
        }
        else if(bObjectEnabled && Time.time-Reftime>5) {
            mySpriteRenderer.enabled=false;
            bObjectEnabled=false;

        }

    }
}
