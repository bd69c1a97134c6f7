/*
 * Tilts the active level's table from the device accelerometer, using two marker objects as the
 * stored tilt state. Each frame the table is set back to a base angle, the accelerometer pushes
 * each marker up or down a fixed step, the marker heights are clamped, and the table is rotated by
 * seven degrees per unit of marker height. The neutral forward/back reading is calibrated in Start
 * and again by Reset into a static field. A PlayerPrefs "pause" flag stops all of this, and the
 * level number in PlayerPrefs picks which of twenty tables is shown and driven.
 */
using UnityEngine;

public class Tiltme : MonoBehaviour
{

    /// <summary>
    /// Object that HandleRotation turns; SetCurrentTable replaces it with the table for the saved
    /// level.
    /// </summary>
    public GameObject table;

    /// <summary>
    /// One table per level, numbered to match the PlayerPrefs "Level" value used by
    /// SetCurrentTable.
    /// </summary>
    public GameObject tableL1;
    public GameObject tableL2;
    public GameObject tableL3;
    public GameObject tableL4;
    public GameObject tableL5;
    public GameObject tableL6;
    public GameObject tableL7;
    public GameObject tableL8;
    public GameObject tableL9;
    public GameObject tableL10;
    public GameObject tableL11;
    public GameObject tableL12;
    public GameObject tableL13;
    public GameObject tableL14;
    public GameObject tableL15;
    public GameObject tableL16;
    public GameObject tableL17;
    public GameObject tableL18;
    public GameObject tableL19;
    public GameObject tableL20;

    Quaternion firstRotate;
    /// <summary>
    /// Marker home positions saved in Start and restored by ResetTiltY.
    /// </summary>
    Vector3 tiltXPos, tiltZpos;
    public float speedx, speedz;
    /// <summary>
    /// Markers whose y position holds the current tilt on each axis; their height, not the raw
    /// accelerometer reading, drives the table's rotation.
    /// </summary>
    public GameObject tiltX, tiltZ;
    /// <summary>
    /// Base euler angles that the table is reset to every frame; this starts as all zeros.
    /// </summary>
    Vector3 rotation;
    float testVal = 0.1f;
    /// <summary>
    /// stopX and stopZ start at 0, so the markers add no rotation until they first sit strictly
    /// inside their range; nothing in this class sets them back to 0.
    /// </summary>
    float stopX = 0, stopZ = 0, val = 0;
    /// <summary>
    /// Accelerometer y reading treated as level, shared by every instance because it is static.
    /// </summary>
    public static float fixedTilVal = 0;
    void Start()
    {

        // Calibrate to how the device is held at startup, so that angle reads as no forward/back
        // tilt.
        fixedTilVal = Input.acceleration.y;
        Debug.Log(testVal.ToString().Substring(0, 3));
        firstRotate = table.transform.localRotation;
        tiltXPos = tiltX.transform.position;
        tiltZpos = tiltZ.transform.position;
    }


    /// <summary>
    /// Hides all twenty tables; following it with SetCurrentTable leaves only the current level's
    /// table visible.
    /// </summary>
    void DisableAllTable()
    {
        tableL1.SetActive(false);
        tableL2.SetActive(false);
        tableL3.SetActive(false);
        tableL4.SetActive(false);
        tableL5.SetActive(false);
        tableL6.SetActive(false);
        tableL7.SetActive(false);
        tableL8.SetActive(false);
        tableL9.SetActive(false);
        tableL10.SetActive(false);
        tableL11.SetActive(false);
        tableL12.SetActive(false);
        tableL13.SetActive(false);
        tableL14.SetActive(false);
        tableL15.SetActive(false);
        tableL16.SetActive(false);
        tableL17.SetActive(false);
        tableL18.SetActive(false);
        tableL19.SetActive(false);
        tableL20.SetActive(false);
    }
    /// <summary>
    /// Shows and selects the table for levels 1 to 20; any other value activates nothing and keeps
    /// the previous table.
    /// </summary>
    void SetCurrentTable()
    {
        switch (PlayerPrefs.GetInt("Level"))
        {
            case 1:
                tableL1.SetActive(true);
                table = tableL1;
                break;
            case 2:
                tableL2.SetActive(true);
                table = tableL2;
                break;
            case 3:
                tableL3.SetActive(true);
                table = tableL3;
                break;
            case 4:
                tableL4.SetActive(true);
                table = tableL4;
                break;
            case 5:
                tableL5.SetActive(true);
                table = tableL5;
                break;
            case 6:
                tableL6.SetActive(true);
                table = tableL6;
                break;
            case 7:
                tableL7.SetActive(true);
                table = tableL7;
                break;
            case 8:
                tableL8.SetActive(true);
                table = tableL8;
                break;
            case 9:
                tableL9.SetActive(true);
                table = tableL9;
                break;
            case 10:
                tableL10.SetActive(true);
                table = tableL10;
                break;
            case 11:
                tableL11.SetActive(true);
                table = tableL11;
                break;
            case 12:
                tableL12.SetActive(true);
                table = tableL12;
                break;
            case 13:
                tableL13.SetActive(true);
                table = tableL13;
                break;
            case 14:
                tableL14.SetActive(true);
                table = tableL14;
                break;
            case 15:
                tableL15.SetActive(true);
                table = tableL15;
                break;
            case 16:
                tableL16.SetActive(true);
                table = tableL16;
                break;
            case 17:
                tableL17.SetActive(true);
                table = tableL17;
                break;
            case 18:
                tableL18.SetActive(true);
                table = tableL18;
                break;
            case 19:
                tableL19.SetActive(true);
                table = tableL19;
                break;
            case 20:
                tableL20.SetActive(true);
                table = tableL20;
                break;
        }
    }
    // Update is called once per frame
    void Update()
    {

        // Rotation is skipped while the pause flag reads exactly "true"; any other value,
        // including none, lets it run.
        if (PlayerPrefs.GetString("pause") != "true")
        {
            HandleRotation();
        }

    }

    void ButtonAction()
    {

    }

    void HandleRotation()
    {
        // These checks compare raw quaternion components, not angles, and only swap the base
        // angles when a component equals the value exactly.
        if (table.transform.rotation.z == 0.1f)
        {
            rotation = new Vector3(table.transform.eulerAngles.x, table.transform.eulerAngles.y, 4);
            GameManager.ballMagnitude = 1.5f;
        }
        if (table.transform.rotation.z == -0.1f)
        {
            rotation = new Vector3(table.transform.eulerAngles.x, table.transform.eulerAngles.y, 340f);
            PlayerPrefs.SetString("forceApply", "true");
            GameManager.ballMagnitude = 1.5f;
        }
        if (table.transform.rotation.x == 0.1f)
        {
            rotation = new Vector3(17, table.transform.eulerAngles.y, table.transform.eulerAngles.z);

        }
        if (table.transform.rotation.x == -0.1f)
        {
            rotation = new Vector3(340f, table.transform.eulerAngles.y, table.transform.eulerAngles.z);
        }
        // Resetting to the base angles first keeps the Rotate calls below from adding up across
        // frames, so the table's tilt follows the marker heights rather than growing.
        table.transform.eulerAngles = new Vector3(rotation.x + val, rotation.y, rotation.z + val);
        if ((Input.acceleration.x > (0.1f) && (Input.acceleration.x < (-0.1f))) || ((Input.acceleration.y > fixedTilVal + (0.1f)) && Input.acceleration.y < fixedTilVal - (0.1f)))
        {
            val = 5;
        }

        // Sideways tilt past 0.1 in either direction moves tiltX 0.052 per frame along its own up
        // axis, in the opposite direction to the reading.
        if (Input.acceleration.x > (0.1f))
        {

            tiltX.transform.Translate(Vector3.up * 0.052f * (-1));
        }
        if (Input.acceleration.x < (-0.1f))
        {

            tiltX.transform.Translate(Vector3.up * 0.052f * (1));
        }



        // Forward/back tilt is measured from the calibrated value, so only a change of more than
        // 0.1 from it moves tiltZ.
        if (Input.acceleration.y > fixedTilVal + (0.1f))
        {

            tiltZ.transform.Translate(Vector3.up * 0.052f * (1));
        }
        if (Input.acceleration.y < fixedTilVal - (0.1f))
        {

            tiltZ.transform.Translate(Vector3.up * 0.052f * (-1));
        }

        // Clamp tiltX to between -1.8 and 1.8, which limits the sideways tilt to 12.6 degrees
        // either way.
        if (tiltX.transform.position.y > 1.8f)
        {

            tiltX.transform.position = new Vector3(tiltX.transform.position.x, 1.8f, tiltX.transform.position.z);
        }

        if (tiltX.transform.position.y < -1.8f)
        {

            tiltX.transform.position = new Vector3(tiltX.transform.position.x, -1.8f, tiltX.transform.position.z);

        }
        // At exactly ±1.8 this test fails, so stopX only becomes 1 once the marker has been
        // strictly inside the range.
        if (tiltX.transform.position.y > -1.8f && tiltX.transform.position.y < 1.8f)
        {
            stopX = 1f;
        }

        // tiltZ has an upper limit of 1 but a lower limit of -1.8, so the table can tilt further
        // one way (12.6 degrees) than the other (7 degrees).
        if (tiltZ.transform.position.y > 1f)
        {

            tiltZ.transform.position = new Vector3(tiltZ.transform.position.x, 1, tiltZ.transform.position.z);
        }

        if (tiltZ.transform.position.y < -1.8f)
        {

            tiltZ.transform.position = new Vector3(tiltZ.transform.position.x, -1.8f, tiltZ.transform.position.z);
        }
        if (tiltZ.transform.position.y > -1.8f && tiltZ.transform.position.y < 1.8f)
        {
            stopZ = 1f;
        }

        // For example, with tiltX at y = 1.8 and tiltZ at y = -1, the table turns 12.6 degrees
        // about its forward axis and -7 degrees about its right axis, on top of the base angles.
        table.transform.Rotate(Vector3.forward * tiltX.transform.position.y * stopX * 7);
        table.transform.Rotate(Vector3.right * tiltZ.transform.position.y * stopZ * 7);
    }
    void Reset()
    {

        // Takes the current accelerometer y as the new level reading.
        fixedTilVal = Input.acceleration.y;
        firstRotate = table.transform.localRotation;
    }
    //======================================================================
    //this methods used to re-intialize the horizontal axis position 
    void ResetTiltY()
    {
        // Recalibrates and moves both markers back to their start positions, which brings the
        // table back to its base angles on the next frame.
        Debug.Log("Game Changed");
        Reset();
        tiltX.transform.position = tiltXPos;
        tiltZ.transform.position = tiltZpos;

    }
}
