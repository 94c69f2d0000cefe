using UnityEngine;

public class shake : MonoBehaviour {

    // Transform of the camera to shake. Grabs the gameObject's transform
    // if null.
    public Transform camTransform;
 
    // How long the object should shake for.
    public float my_shake;
 
    // Amplitude of the shake. A larger value shakes the camera harder.
    public float shakeAmount = 0.7f;
    public float decreaseFactor = 1.0f;
 
    Vector3 originalPos;
 
    void Awake()
    {
        // A transform assigned in the inspector wins; otherwise this object's own transform
        // shakes.
        if (camTransform == null)
        {
            camTransform = GetComponent(typeof(Transform)) as Transform;
        }
    }
 
    void OnEnable()
    {
        // The rest position is caught when enabled; moving the object while it shakes is undone
        // when the shake ends.
        originalPos = camTransform.localPosition;
    }
 
    void Update()
    {
        if (my_shake > 0)
        {
            camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
 
            // my_shake counts down in seconds scaled by decreaseFactor, so adding 0.1 gives about
            // 0.1 s more shaking at factor 1.
            my_shake -= Time.deltaTime * decreaseFactor;
        }
        else
        {
            my_shake = 0f;
            // Snaps back to the rest position each frame once the shake time is spent.
            camTransform.localPosition = originalPos;
        }
    }
}
