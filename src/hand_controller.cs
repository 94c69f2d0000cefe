/*
 * Escalates a hand sprite's agitation as a countdown runs out, polling the time_left of the ui
 * component on the object named "game runner" at most once per wait_time seconds. Below 13 seconds
 * it attaches shake components to itself and to every object tagged "customer cash". Below 10 and
 * below 5 seconds it raises the shake amplitude, reddens the sprite and plays one random sound per
 * stage. The ui script resets noshake and both sound flags for each new customer, so the stages
 * replay per customer.
 */
using UnityEngine;

public class hand_controller : MonoBehaviour {
    
    /// <summary>
    /// Next Time.time at which Update may act; it is advanced by wait_time after each pass, so a
    /// wait_time of zero makes it act every frame.
    /// </summary>
    public float my_time;
    public float wait_time;

    public Sprite hand1;
    public Sprite hand2;
    public Sprite hand3;
    public Sprite hand4;
    public Sprite hand5;

    public float speed;
    public float amount;

    /// <summary>
    /// True until the first stage adds the shake component; the later stages call
    /// GetComponent&lt;shake&gt; and depend on that component having been added first.
    /// </summary>
    public bool noshake;

    public GameObject sound1;
    public GameObject sound2;
    public GameObject sound3;
    public GameObject sound4;
    public GameObject sound5;
    public GameObject sound6;

    public bool madesound1;
    public bool madesound2;
    
	// Use this for initialization
	void Start () {

        speed = 0.2f;
        noshake = true;
        madesound1 = false;
        madesound2 = false;
    }
	
	// Update is called once per frame
	void Update () {

        if (my_time < Time.time)
        {
            float time_left = GameObject.Find("game runner").GetComponent<ui>().time_left;


            // Checked first so the shake component exists before either later branch touches it;
            // while noshake is true, any time below 13, even below 5, lands here on the first
            // pass.
            if (time_left < 13f && noshake)
            {
                this.gameObject.AddComponent<shake>();
                noshake = false;
                GameObject[] bills = GameObject.FindGameObjectsWithTag("customer cash");
                foreach (GameObject bill in bills)
                {
                    bill.AddComponent<shake>();
                    bill.GetComponent<shake>().my_shake += 0.1f;
                    bill.GetComponent<shake>().shakeAmount = 0.01f;
                }
                this.gameObject.GetComponent<shake>().my_shake += 0.1f;
                this.gameObject.GetComponent<shake>().shakeAmount = 0.01f;
                this.gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f);

            }

            else if (time_left < 10f && time_left>5f)
            {
                // The flag limits the sound to one play per stage; my_shake is set to 0.1 here,
                // not added, so the hand keeps jittering while each bill's shake duration gains
                // 0.2 per pass.
                if(!madesound1){play_sound();madesound1 = true;}
                this.gameObject.GetComponent<shake>().my_shake = 0.1f;
                this.gameObject.GetComponent<shake>().shakeAmount = 0.2f;
                this.gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 0.7f, 0.7f);
                GameObject[] bills = GameObject.FindGameObjectsWithTag("customer cash");
                foreach (GameObject bill in bills)
                {
                    bill.GetComponent<shake>().my_shake += 0.2f;
                    bill.GetComponent<shake>().shakeAmount = 0.01f;
                }
            }
            else if (time_left < 5f)
            {
                if(!madesound2){play_sound();madesound2 = true;}
                this.gameObject.GetComponent<shake>().my_shake += 0.1f;
                this.gameObject.GetComponent<shake>().shakeAmount = 0.6f;
                this.gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 0.4f, 0.4f);
                GameObject[] bills = GameObject.FindGameObjectsWithTag("customer cash");
                foreach (GameObject bill in bills)
                {
                    bill.GetComponent<shake>().my_shake += 0.1f;
                    bill.GetComponent<shake>().shakeAmount = 0.6f;
                }
            }
            my_time = Time.time + wait_time;
        }
        
	}

    /// <summary>
    /// Sets sprite hand1 to hand5 for values 1 to 5; any other value leaves the current sprite in
    /// place.
    /// </summary>
    public void change_hand(int hand)
    {
        if(hand == 1){transform.gameObject.GetComponent<SpriteRenderer>().sprite = hand1;}
		else if(hand == 2){transform.gameObject.GetComponent<SpriteRenderer>().sprite = hand2;}
		else if(hand == 3){transform.gameObject.GetComponent<SpriteRenderer>().sprite = hand3;}
		else if(hand == 4){transform.gameObject.GetComponent<SpriteRenderer>().sprite = hand4;}
        else if (hand == 5) { transform.gameObject.GetComponent<SpriteRenderer>().sprite = hand5; }
       
    }

    public void play_sound()
    {
        // Random.Range with ints excludes 6, giving 0 to 5; 0 falls to the last branch, so each
        // of the six sounds is equally likely.
        int my_sound = Random.Range(0, 6);
        if (my_sound == 1) { Instantiate(sound1); }
        else if (my_sound == 2) { Instantiate(sound2); }
        else if (my_sound == 3) { Instantiate(sound3); }
        else if (my_sound == 4) { Instantiate(sound4); }
        else if (my_sound == 5) { Instantiate(sound5); }
        else { Instantiate(sound6); }
       
    }

}
