/*
 * Runs a timed change-making round: each customer hands over customer_cash against a cash_owed
 * total, and the player presses denomination buttons until cash_back equals the difference, then
 * presses the wide submit button. Each button handler adds its denomination through AddCash and
 * places a cash sprite. ProcessCash then either raises my_difficulty and calls generate_customer
 * to reset the round, or ends the game by zeroing time_left. generate_customer also resets the
 * "hand" object's hand_controller flags and lerp path, while the hand reads time_left back to pick
 * its shake stage.
 */
using UnityEngine;

public class ui : MonoBehaviour {

    public GUIStyle style1;
    public GUIStyle style2;
    public GUIStyle style3;
    public GUIStyle style4;
    public GUIStyle style5;
    public GUIStyle style6;
    public GUIStyle style7;
    public GUIStyle style8;
    public GUIStyle countertop;
    public GUIStyle register_screen;

    /// <summary>
    /// Denomination each button adds, in dollars; Start and generate_customer set these to 20, 10,
    /// 5, 1, 0.25, 0.1, 0.05 and 0.01 for buttons 1 to 8.
    /// </summary>
    public float holder1;
    public float holder2;
    public float holder3;
    public float holder4;
    public float holder5;
    public float holder6;
    public float holder7;
    public float holder8;
    
    
    public float time_left;
    public float start_time;
    public float customer_cash;
    public float cash_owed;
    public float cash_back;
    public string status;
    public GameObject cash1;
    
    public GameObject cash2;
    
    public GameObject cash3;
    
    public GameObject cash4;
   
    public GameObject cash5;
   
    public GameObject cash6;
    
    public GameObject cash7;
   
    public GameObject cash8;
    
    public GameObject generic_bill;

    public GameObject scanner_sound;

    /// <summary>
    /// offset steps 0.4 to the right per placed cash sprite and also lowers its z by 0.08; offset2
    /// is the extra z shift of each wrapped row.
    /// </summary>
    public float offset;
    public float offset2;

    public float my_difficulty;
    
    float TempfontSize;
    public float fontSize;

    public int customer_count;

	// Use this for initialization
	void Start () 
    {

        Instantiate(scanner_sound);

        fontSize = 48f;
        
        // Scales the 48 base size by the smaller screen side per 1000 pixels: at 1920 by 1080,
        // floor(92.16) is 92 and floor(51.84) is 51, so 51 is used.
        TempfontSize = Mathf.Min(Mathf.FloorToInt(Screen.width * fontSize / 1000f), Mathf.FloorToInt(Screen.height * fontSize / 1000f));
        
        countertop.fontSize = Mathf.FloorToInt(TempfontSize);
        register_screen.fontSize = Mathf.FloorToInt(TempfontSize);


        GameObject[] bills = GameObject.FindGameObjectsWithTag("money");
        foreach (GameObject bill in bills)
        {
            Destroy(bill);
            
        }
        holder1 = 20;
        holder2 = 10;
        holder3 = 5;
        holder4 = 1;
        holder5 = 0.25f;
        holder6 = 0.1f;
        holder7 = 0.05f;
        holder8 = 0.01f;
        // The int overload excludes 20, so the customer pays 5 to 19 whole dollars.
        customer_cash = Mathf.Round(Random.Range(5, 20));
        // Float Range includes both ends, so owed is a whole number from 1 to customer_cash minus
        // 1, and change is always at least 1 dollar.
        cash_owed = Mathf.Round(Random.Range(1, customer_cash - 1));
        cash_back = 0f;
        start_time = Time.time;
        time_left = 20;
        offset = 0;
        offset2 = 0;
        // Spawns one falling bill above the counter; lerp drops it 6 units at speed 5, and the
        // "customer cash" tag lets hand_controller find it to shake.
        for (int i = 0; i < 1; i++)
        {
                GameObject input = Instantiate(generic_bill);
                input.transform.position = new Vector3(Random.Range(-1f, -0.3f), 8.6f, -1);
                input.transform.Rotate(new Vector3(0, 0, Random.Range(0f, 90f)));
                input.AddComponent<lerp>().move_y = -6;
                input.GetComponent<lerp>().speed = 5f;
                input.tag = "customer cash";
            
        }
	}

    /// <summary>
    /// Starts the next customer: clears all placed and customer cash, picks new amounts scaled by
    /// difficulty, spawns falling bills, resets and re-drops the hand, and restarts the 20 second
    /// timer.
    /// </summary>
    void generate_customer(float difficulty)
    {
       
        Instantiate(scanner_sound);
        customer_count++;

        GameObject[] bills = GameObject.FindGameObjectsWithTag("money");
        foreach (GameObject bill in bills)
        {
            Destroy(bill);

        }
        bills = GameObject.FindGameObjectsWithTag("customer cash");
            foreach (GameObject bill in bills)
            {
                Destroy(bill);

            }
            holder1 = 20;
            holder2 = 10;
            holder3 = 5;
            holder4 = 1;
            holder5 = 0.25f;
            holder6 = 0.1f;
            holder7 = 0.05f;
            holder8 = 0.01f;
            // Float overload with both ends included: at difficulty 3 the customer pays a whole 3
            // to 30 dollars; from 14 on the amount carries cents.
            if (difficulty < 14){customer_cash = Mathf.Round(Random.Range(difficulty, 10 * difficulty));}
            else { customer_cash = Mathf.Round(Random.Range(difficulty, 10 * difficulty) * 100) / 100; }
                // Owed stays in whole dollars below difficulty 8 and gets cents from 8 on, so the
                // change then usually needs the coin buttons.
                if (difficulty < 8) { cash_owed = Mathf.Round(Random.Range(1, customer_cash - 1)); }
                else { cash_owed = Mathf.Round(Random.Range(1, customer_cash - 1) * 100) / 100; }
            // The int counter is compared with a float, so difficulty 3 gives passes 0 and 1, and
            // difficulty 4 also gives two.
            for (int i = 0; i < difficulty/2; i++)
            {
                if (Random.Range(0, 100) < 50)
                {
                    GameObject input = Instantiate(generic_bill);
                    input.transform.position = new Vector3(Random.Range(-1f, -0.3f), 8.6f, -1);
                    input.transform.Rotate(new Vector3(0, 0, Random.Range(0f, 90f)));
                    input.AddComponent<lerp>().move_y = -6;
                    input.GetComponent<lerp>().speed = 5f;
                    input.tag = "customer cash";
                }
                else
                {
                    GameObject input = Instantiate(generic_bill);
                    input.transform.position = new Vector3(Random.Range(-1f, -0.3f), 8.6f, -1);
                    input.transform.Rotate(new Vector3(0, 0, Random.Range(0f, 90f)));
                    input.AddComponent<lerp>().move_y = -6;
                    input.GetComponent<lerp>().speed = 5f;
                    input.tag = "customer cash";
                }
            }


            // Random.Range(1, 6) yields 1 to 5, matching the sprites change_hand accepts;
            // resetting noshake and the sound flags lets hand_controller replay its stages for
            // this customer.
            GameObject.Find("hand").GetComponent<hand_controller>().change_hand(Random.Range(1, 6));
            GameObject.Find("hand").GetComponent<hand_controller>().noshake = true;
            GameObject.Find("hand").GetComponent<hand_controller>().madesound1 = false;
            GameObject.Find("hand").GetComponent<hand_controller>().madesound2 = false;

            // Without this, the shake Update would keep writing its stored originalPos into the
            // hand's local position every frame, overriding lerp; hand_controller adds a fresh one
            // when time_left drops below 13.
            Destroy(GameObject.Find("hand").GetComponent<shake>());
            GameObject.Find("hand").transform.position = new Vector3(-1.7f, 10.6f, 0f);
            GameObject.Find("hand").GetComponent<lerp>().move_y = -6;
            // Start2 must follow the move and the move_y assignment, since it captures the path
            // from the current position: the hand falls from y 10.6 to 4.6.
            GameObject.Find("hand").GetComponent<lerp>().Start2();
            
            cash_back = 0f;
            start_time = Time.time;
            time_left = 20;
            offset = 0;
            offset2 = 0;
        
    }

	// Update is called once per frame
	void Update () 
    {

        // Counts down in real seconds; OnGUI and hand_controller both key off this value, and at
        // zero or below OnGUI shows the end screen.
        time_left -= Time.deltaTime;

        // Each row holds ten change items (0.4 each, past 4); the next starts a new row, 0.5
        // further toward the camera in z.
        if (offset > 4f)
        {
            offset = 0;
            offset2 += 0.5f;
        }
	}



    /// <summary>
    /// Rounds the running total to cents after each press, so repeated float additions of 0.1 or
    /// 0.05 leave no tiny remainders to upset the exact comparison in ProcessCash.
    /// </summary>
    void AddCash(float my_cash)
    {
        cash_back += my_cash;
        cash_back = Mathf.Round(cash_back * 100)/100;
    }

    void ProcessCash()
    {
            
        customer_cash = Mathf.Round(customer_cash * 100)/100;
        cash_owed = Mathf.Round(cash_owed * 100)/100;
        cash_back = Mathf.Round(cash_back * 100)/100;
        // Correct change leaves a zero remainder: paid 15, owed 7 and back 8 gives 0, while any
        // shortfall or excess fails.
        if (Mathf.Round((customer_cash - cash_owed - cash_back) * 100)/100 == 0)
        {
            status = "Great Job!";
            my_difficulty++;
            generate_customer(my_difficulty);
        }
        else
        {
            status = "failure";
            // Zeroing the timer ends the round; OnGUI switches to the end screen on its next call.
            time_left = 0;
        }
    }

    void OnGUI()
    {
        if (time_left > 0)
        {
            //COUNTERTOP CONTROLS
            GUI.Box(new Rect(Screen.width * 0.5f, 0, Screen.width * 0.5f, Screen.height * 0.1f), "Time:" + Mathf.Round(time_left).ToString(), countertop);
            GUI.Box(new Rect(Screen.width * 0.5f, Screen.height * 0.1f, Screen.width * 0.5f, Screen.height * 0.1f), "<-- $" + customer_cash.ToString(), countertop);
            GUI.Box(new Rect(0, Screen.height * 0.6f, Screen.width, Screen.height * 0.1f), string.Empty, register_screen);
            GUI.Box(new Rect(Screen.width * 0.5f, Screen.height * 0.6f, Screen.width * 0.4f, Screen.height * 0.1f), "$" + cash_owed.ToString(), countertop);
            GUI.Box(new Rect(Screen.width * 0.7f, Screen.height * 0.3f, Screen.width * 0.25f, Screen.height * 0.1f), status, countertop);




            // An unlabeled full-width band between 40% and 60% of the screen height acts as the
            // submit button.
            if (GUI.Button(new Rect(0, Screen.height * 0.4f, Screen.width, Screen.height * 0.2f), string.Empty, countertop))
            {
                ProcessCash();
            }

            //BUTTON 1
            if (GUI.Button(new Rect(0, Screen.height * 0.7f, Screen.width * 0.25f, Screen.height * 0.2f), string.Empty, style1))
            {
                // Bill buttons on the top row, 20 down to 1, place sprites at y 0; the coin
                // buttons below add a random y jitter of up to 0.25 either way.
                AddCash(holder1);
                Instantiate(cash1).transform.position = new Vector3(-2f + offset, 0f, -offset * 0.2f - offset2);
                offset += 0.4f;
            }
            //BUTTON 2
            if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.7f, Screen.width * 0.25f, Screen.height * 0.2f), string.Empty, style2))
            {
                AddCash(holder2);
                Instantiate(cash2).transform.position = new Vector3(-2f + offset, 0f, -offset * 0.2f - offset2);
                offset += 0.4f;
            }
            //BUTTON 3
            if (GUI.Button(new Rect(Screen.width * 0.5f, Screen.height * 0.7f, Screen.width * 0.25f, Screen.height * 0.2f), string.Empty, style3))
            {
                AddCash(holder3);
                Instantiate(cash3).transform.position = new Vector3(-2f + offset, 0f, -offset * 0.2f - offset2);
                offset += 0.4f;
            }
            //BUTTON 4
            if (GUI.Button(new Rect(Screen.width * 0.75f, Screen.height * 0.7f, Screen.width * 0.25f, Screen.height * 0.2f), string.Empty, style4))
            {
                AddCash(holder4);
                Instantiate(cash4).transform.position = new Vector3(-2f + offset, 0f, -offset * 0.2f - offset2);
                offset += 0.4f;
            }
            //BUTTON 5
            if (GUI.Button(new Rect(0, Screen.height * 0.9f, Screen.width * 0.25f, Screen.height * 0.1f), string.Empty, style5))
            {
                AddCash(holder5);
                Instantiate(cash5).transform.position = new Vector3(-2f + offset, Random.Range(-0.25f,0.25f), -offset * 0.2f - offset2);
                offset += 0.4f;
            }
            //BUTTON 6
            if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.9f, Screen.width * 0.25f, Screen.height * 0.1f), string.Empty, style6))
            {
                AddCash(holder6);
                Instantiate(cash6).transform.position = new Vector3(-2f + offset, Random.Range(-0.25f, 0.25f), -offset * 0.2f - offset2);
                offset += 0.4f;
            }
            //BUTTON 7
            if (GUI.Button(new Rect(Screen.width * 0.5f, Screen.height * 0.9f, Screen.width * 0.25f, Screen.height * 0.1f), string.Empty, style7))
            {
                AddCash(holder7);
                Instantiate(cash7).transform.position = new Vector3(-2f + offset, Random.Range(-0.25f, 0.25f), -offset * 0.2f - offset2);
                offset += 0.4f;
            }
            //BUTTON 8
            if (GUI.Button(new Rect(Screen.width * 0.75f, Screen.height * 0.9f, Screen.width * 0.25f, Screen.height * 0.1f), string.Empty, style8))
            {
                AddCash(holder8);
                Instantiate(cash8).transform.position = new Vector3(-2f + offset, Random.Range(-0.25f, 0.25f), -offset * 0.2f - offset2);
                offset += 0.4f;
            }
        }

        else
        {
            GUI.Box(new Rect(0, Screen.height * 0.3f, Screen.width, Screen.height * 0.2f), "you helped " + customer_count.ToString() + " customers.  Thanks for playing DalvaTia's Cash Back", countertop);
            if (GUI.Button(new Rect(0, Screen.height * 0.6f, Screen.width, Screen.height * 0.2f), "RETRY", countertop))
            {
                // Reloads scene index 0, the first scene in the build list.
                Application.LoadLevel(0);
            }
            if (GUI.Button(new Rect(0, Screen.height * 0.85f, Screen.width, Screen.height * 0.2f), "QUIT", countertop))
            {

                Application.Quit();
            }
        }
     }
}
