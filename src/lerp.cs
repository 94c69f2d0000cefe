/*
 * Moves an object in a straight line, at speed units per second, from where it stood when Start or
 * Start2 ran to a point offset by move_x and move_y. Once the trip passes its end, it either
 * reverses to its starting point, optionally with a fresh random speed, or destroys itself. With
 * follow_target on, both ends of the path slide sideways by speed_x every frame.
 */
using UnityEngine;

public class lerp : MonoBehaviour {
    public float move_x;
    public float move_y;
    public float speed_x;
    public float speed = 1.0F;        // Determines the speed at which we move.
    public float smooth = 5.0F;       // Determines how smooth we will follow.
    public bool follow_target;
    public bool random_speed;
    public bool destroy_when_done;
    public float min_speed;
    public float max_speed;
    public float my_destroy_time;
    public bool timed_destroy;
    
    private Vector3 endMarker;
    private Vector3 startMarker;
    private float startTime;
    private float journeyLength;

    public bool back_and_forth;

    // Use this for initialization
    void Start()
    {
        if (random_speed) { speed = Random.Range(min_speed, max_speed); }
        startTime = Time.time;
        endMarker = new Vector3(transform.position.x + move_x, transform.position.y + move_y,transform.position.z);
        startMarker = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        journeyLength = Vector3.Distance(startMarker, endMarker);
    }

    /// <summary>
    /// Same as Start; callers invoke it after repositioning the object and setting move_x or
    /// move_y, so that the path is measured from the new position.
    /// </summary>
    public void Start2()
    {
        if (random_speed) { speed = Random.Range(min_speed, max_speed); }
        startTime = Time.time;
        endMarker = new Vector3(transform.position.x + move_x, transform.position.y + move_y, transform.position.z);
        startMarker = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        journeyLength = Vector3.Distance(startMarker, endMarker);
    }

    // Update is called once per frame
    void Update()
    {
        move();
        if (follow_target)
        {
            follow();
        }
    }

    void move()
    {
        // Distance moved = time * speed.
        float distCovered = (Time.time - startTime) * speed;

        // Fraction of journey completed = current distance divided by total distance.
        float fracJourney = distCovered / journeyLength;

        // Set our position as a fraction of the distance between the markers.
        transform.position = Vector3.Lerp(startMarker, endMarker, fracJourney);

        // Vector3.Lerp clamps the fraction to 1, so the object rests at endMarker from here on;
        // for move_y -6 and speed 5, journeyLength is 6 and the end is passed after 1.2 seconds.
        if (fracJourney > 1)
        {
            if(back_and_forth)
            {
                if (random_speed) { speed = Random.Range(min_speed, max_speed); }

                startTime = Time.time;
                // The new leg runs from the current position, which equals the old end, back to
                // the old start.
                endMarker = new Vector3(startMarker.x, startMarker.y, startMarker.z);
                startMarker = new Vector3(transform.position.x, transform.position.y, transform.position.z);
                journeyLength = Vector3.Distance(endMarker, startMarker);
            }
            else if(destroy_when_done)
            {
                if(timed_destroy)
                    { Destroy(transform.gameObject, my_destroy_time); }

                else { Destroy(transform.gameObject); }
                
            }
            
        }

        

    }

    void follow()
    {
        startMarker.x += speed_x;
        endMarker.x += speed_x;
    }
}
