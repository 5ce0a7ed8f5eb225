/*
 * Pulses the alpha of one Text, SpriteRenderer or Image on obj between about 0.4 and full opacity.
 * Text takes priority over UI, and with both false the SpriteRenderer is used, so Update,
 * OnDisable and Drop all pick the same component. Leaving restores opaque white, either through
 * Drop or by disabling the component.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorA : MonoBehaviour
{
    /// <summary>
    /// Direction of the next step; it starts false, so a fully opaque target fades out first.
    /// </summary>
    bool rising;
    float alpha;
    /// <summary>
    /// Alpha step per frame in 1/255 units; speed 5 gives about 0.0196, so going from 1 down to 0.4
    /// takes about 31 frames.
    /// </summary>
    public byte speed;
    public bool UI;
    public bool Text;
    public bool thisGameObject;
    /// <summary>
    /// The object whose component is pulsed; Start overwrites it with this object when
    /// thisGameObject is set.
    /// </summary>
    public GameObject obj;
    // Use this for initialization
    void Start()
    {
        // With thisGameObject false, obj is the object given in the inspector.
        if (thisGameObject)
        {
            obj = gameObject;
        }
    }
    private void OnDisable()
    {
        if (Text)
        {
            // Opaque white also discards any tint that was set on the component.
            obj.gameObject.GetComponent<Text>().color = new Color32(255, 255, 255, 255);
        }
        else if (!UI && !Text)
        {
            obj.gameObject.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
        }
        else if (!Text)
        {
            obj.gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
        if (Text)
        {
            alpha = obj.gameObject.GetComponent<Text>().color.a;
            if (rising)
            {
                obj.gameObject.GetComponent<Text>().color += new Color32(0, 0, 0, speed);
            }
            else
            {
                obj.gameObject.GetComponent<Text>().color -= new Color32(0, 0, 0, speed);
            }
            // The bounds test the alpha read before this frame's step, so the turn comes one step
            // after crossing 0.4 or 1.
            if (alpha <= 0.4f)
            {
                rising = true;
            }
            if (alpha >= 1f)
            {
                rising = false;
            }
        }
        if (!UI && !Text)
        {
            alpha = obj.gameObject.GetComponent<SpriteRenderer>().color.a;
            if (rising)
            {
                obj.gameObject.GetComponent<SpriteRenderer>().color += new Color32(0, 0, 0, speed);
            }
            else
            {
                obj.gameObject.GetComponent<SpriteRenderer>().color -= new Color32(0, 0, 0, speed);
            }
            if (alpha <= 0.4f)
            {
                rising = true;
            }
            if (alpha >= 1f)
            {
                rising = false;
            }
        }
        else if (!Text)
        {
            alpha = obj.gameObject.GetComponent<Image>().color.a;
            if (rising)
            {
                obj.gameObject.GetComponent<Image>().color += new Color32(0, 0, 0, speed);
            }
            else
            {
                obj.gameObject.GetComponent<Image>().color -= new Color32(0, 0, 0, speed);
            }
            if (alpha <= 0.4f)
            {
                rising = true;
            }
            if (alpha >= 1f)
            {
                rising = false;
            }
        }
    }

    /// <summary>
    /// Stops the pulsing at full opacity. A Text is set back by OnDisable when the component is
    /// disabled.
    /// </summary>
    public void Drop()
    {
        if (!UI && !Text)
        {
            obj.gameObject.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
        }
        else if (!Text)
        {
            obj.gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        }
       // Disabling this component also triggers OnDisable, which repeats the reset.
       gameObject.GetComponent<ColorA>().enabled = false;
    }
}
