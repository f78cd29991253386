/*
 * Lets the user place five marker transforms (north, east, south, west, origin) by typing a number
 * into one shared field and pressing a per-axis button, and shows their positions in fifteen input
 * fields. Each handler parses the distance text, scales it by 0.303 into local-position units, and
 * replaces one axis of one transform; X is stored negated. Update does the reverse conversion, but
 * only after SettingOpend sets the static OnOpen flag, and then clears it, so the fields show a
 * snapshot rather than live values. The Red, Green, Blue and Yellow handlers move north, east,
 * south and west.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Vuforia;

public class SpotsDistanceController : MonoBehaviour
{
    /// <summary>
    /// Shared entry field: every handler below reads its text, so the number typed is applied to
    /// whichever axis button is pressed next.
    /// </summary>
    public Text distance;
    public Transform west;
    public Transform south;
    public Transform east;
    public Transform north;
    public Transform origin;
    /// <summary>
    /// Set by SettingOpend.Settingopend; Update consumes it and resets it, so each opening
    /// refreshes the fields once.
    /// </summary>
    public static bool OnOpen= false;
    
    /// <summary>
    /// TextShoews
    /// </summary>
    public InputField NorthPosx;
    public InputField NorthPosy;
    public InputField EasthPosx;
    public InputField EasthPosy;
    public InputField southPosx;
    public InputField southPosy;
    public InputField westPosx;
    public InputField westPosy;
    public InputField NorthPosz;
    public InputField EasthPosz;
    public InputField southPosz;
    public InputField westPosz;
    public InputField originx;
    public InputField originy;
    public InputField originz;

    void Start()
    {

    }


	void Update()
    {
        if (OnOpen)
        {
            // Dividing by 0.303 turns local units back into the entered numbers; for example, a
            // local x of -0.606 gives -2.
            float x = north.localPosition.x /0.303f;
            // Undoes the negation the X handlers apply, so -2 is shown as 2.0; values within ±0.09
            // keep their stored sign.
            if (x>0.09||x<-0.09)
            {
                x = -x;
            }
            
            float y = north.localPosition.y / 0.303f;
            float z = north.localPosition.z / 0.303f;
            // The "f1" format rounds to one decimal, so 1.26 shows as 1.3.
            NorthPosx.text = x.ToString("f1");
            NorthPosy.text = y.ToString("f1");
            NorthPosz.text = z.ToString("f1");
          
             // East, south, west and origin repeat the same conversion and sign rule.
             x = east.localPosition.x / 0.303f;
            if (x > 0.09 || x < -0.09)
            {
                x = -x;
            }

            y = east.localPosition.y / 0.303f;
             z = east.localPosition.z / 0.303f;

            EasthPosx.text = x.ToString("f1");
            EasthPosy.text = y.ToString("f1");
            EasthPosz.text = z.ToString("f1");

            x = south.localPosition.x / 0.303f;
            if (x > 0.09 || x < -0.09)
            {
                x = -x;
            }
            y = south.localPosition.y / 0.303f;
            z = south.localPosition.z / 0.303f;

            southPosx.text = x.ToString("f1");
            southPosy.text = y.ToString("f1");
            southPosz.text = z.ToString("f1");

            x = west.localPosition.x / 0.303f;
            if (x > 0.09 || x < -0.09)
            {
                x = -x;
            }
            y = west.localPosition.y / 0.303f;
            z = west.localPosition.z / 0.303f;

            westPosx.text = x.ToString("f1");
            westPosy.text = y.ToString("f1");
            westPosz.text = z.ToString("f1");

            // Origin is read here without the check the Origin handlers use, so it must be
            // assigned whenever OnOpen is set.
            x = origin.localPosition.x / 0.303f;
            if (x > 0.09 || x < -0.09)
            {
                x = -x;
            }
            y = origin.localPosition.y / 0.303f;
            z = origin.localPosition.z / 0.303f;

            originx.text = x.ToString("f1");
            originy.text = y.ToString("f1");
            originz.text = z.ToString("f1");

            Debug.LogError(north.localPosition.x + " " + north.localPosition.y);
            // Clearing the flag means later frames leave the fields untouched until OnOpen is set
            // again.
            OnOpen = false;



        }

    }

    /// <summary>
    /// Each handler follows one pattern: parse distance, scale by 0.303, then replace a single axis
    /// and keep the other two. Here it is north's Y.
    /// </summary>
    public void ValueChangedRedY()
    {
        float data = 0.0f;
        try
        {
            // float.Parse follows the current culture. Text it cannot parse (empty, letters, or a
            // comma/period mismatch) leaves data at 0, so the axis is set to 0.
            data = float.Parse(distance.text);
        }
        catch (Exception ex)
        {
            
        }
        // Typing 2 gives 0.606 local units.
        float val = data * 0.303f;
        north.localPosition = new Vector3(north.localPosition.x, val, north.localPosition.z);
        Debug.LogError("values north south east west" + north.localPosition + "   " + south.localPosition + "   " + east.localPosition + "  " + west.localPosition + "   "); ;
    }


    public void ValueChangedRedX()
    {
        float data = 0.0f;
        try
        {
            data = float.Parse(distance.text);
        }
        catch (Exception ex)
        {

        }
        float val = data * 0.303f;
        // X is written as -val and Update flips it back, so entering 2 stores -0.606 and later
        // displays 2.0.
        north.localPosition = new Vector3(-val, north.localPosition.y, north.localPosition.z);




    }

    public void ValueChangedRedZ()
    {
        float data = 0.0f;
        try
        {
            data = float.Parse(distance.text);
        }
        catch (Exception ex)
        {

        }
        float val = data * 0.303f;
        // Z, like Y, is stored without a sign change.
        north.localPosition = new Vector3(north.localPosition.x, north.localPosition.y, val);

    }

    public void ValueChangedGreenY()
    {
        float data = 0.0f;
        try
        {
            data = float.Parse(distance.text);
        }
        catch (Exception ex)
        {

        }
        float val = data * 0.303f;
        east.localPosition = new Vector3(east.localPosition.x, val, east.localPosition.z);
        Debug.LogError("values north south east west" + north.localPosition + "   " + south.localPosition + "   " + east.localPosition + "  " + west.localPosition + "   "); ;
    }


    public void ValueChangedGreenX()
    {
        float data = 0.0f;
        try
        {
            data = float.Parse(distance.text);
        }
        catch (Exception ex)
        {

        }
        float val = data * 0.303f;
        // Same negation as north's X.
        east.localPosition = new Vector3(-val, east.localPosition.y, east.localPosition.z);




    }

    public void ValueChangedGreenZ()
    {
        float data = 0.0f;
        try
        {
            data = float.Parse(distance.text);
        }
        catch (Exception ex)
        {

        }
        float val = data * 0.303f;
        east.localPosition = new Vector3(east.localPosition.x, east.localPosition.y, val);

    }

    public void ValueChangedBlueY()
    {
        float data = 0.0f;
        try
        {
            data = float.Parse(distance.text);
        }
        catch (Exception ex)
        {

        }
        float val = data * 0.303f;
        // South's Y, driven by the Blue handlers; this one also logs all four positions.
        south.localPosition = new Vector3(south.localPosition.x, val, south.localPosition.z);
        Debug.LogError("values north south east west" + north.localPosition + "   " + south.localPosition + "   " + east.localPosition + "  " + west.localPosition + "   "); ;
    }


    public void ValueChangedBlueX()
    {
        float data = 0.0f;
        try
        {
            data = float.Parse(distance.text);
        }
        catch (Exception ex)
        {

        }
        float val = data * 0.303f;
        south.localPosition = new Vector3(-val, south.localPosition.y, south.localPosition.z);




    }

    public void ValueChangedBlueZ()
    {
        float data = 0.0f;
        try
        {
            data = float.Parse(distance.text);
        }
        catch (Exception ex)
        {

        }
        float val = data * 0.303f;
        south.localPosition = new Vector3(south.localPosition.x, south.localPosition.y, val);

    }


    public void ValueChangedYellowX()
    {
        float data = 0.0f;
        try
        {
            data = float.Parse(distance.text);
        }
        catch (Exception ex)
        {

        }
        float val = data * 0.303f;
        // West's X is negated too, and this handler also logs the four positions.
        west.localPosition = new Vector3(-val, west.localPosition.y, west.localPosition.z);

        Debug.LogError("values north south east west" + north.localPosition + "   " + south.localPosition + "   " + east.localPosition + "  " + west.localPosition + "   "); ;
    }

    public void ValueChangedYellowY()
    {
        float data = 0.0f;
        try
        {
            data = float.Parse(distance.text);
        }
        catch (Exception ex)
        {

        }
        float val = data * 0.303f;
        west.localPosition = new Vector3(west.localPosition.x, val, west.localPosition.z);




    }

    public void ValueChangedYellowZ()
    {
        float data = 0.0f;
        try
        {
            data = float.Parse(distance.text);
        }
        catch (Exception ex)
        {

        }
        float val = data * 0.303f;
        // The Yellow handlers are the only ones that move west.
        west.localPosition = new Vector3(west.localPosition.x, west.localPosition.y, val);

    }

    public void OriginX()
    {

        float data = 0.0f;
        try
        {
            data = float.Parse(distance.text);
        }
        catch (Exception ex)
        {

        }
        float val = data * 0.303f;
        // Unity's bool test on a Transform is false when it is unassigned or destroyed, so the
        // origin handlers then do nothing after parsing.
        if (origin)
        {
            origin.localPosition = new Vector3(-val, origin.localPosition.y, origin.localPosition.z);
        }



    }

    public void OriginY()
    {
        float data = 0.0f;
        try
        {
            data = float.Parse(distance.text);
        }
        catch (Exception ex)
        {

        }
        float val = data * 0.303f;
        if (origin)
        {
            origin.localPosition = new Vector3(origin.localPosition.x, val, origin.localPosition.z);
        }


    }

    public void OriginZ()
    {
        float data = 0.0f;
        try
        {
            data = float.Parse(distance.text);
        }
        catch (Exception ex)
        {

        }
        float val = data * 0.303f;
        if (origin)
        {
            origin.localPosition = new Vector3(origin.localPosition.x, origin.localPosition.y, val);
        }

    }
}
