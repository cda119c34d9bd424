/*
 * Makes an object bob in place. Each frame a timer ping-pongs between 0 and finalInterpTime and is
 * turned into a 0..1 fraction eased by clInterpolator. That fraction is lerped between minus and
 * plus a randomized range to offset local Z rotation and/or local Y position from a stored base
 * pose. Start rolls the ranges and period once. With useCamRange on, motion pauses while the
 * object is too far ahead of the main camera or behind it, and on re-entering range the base pose
 * is re-read and the ranges re-rolled.
 */
using UnityEngine;

public	class	clBuoyancy : MonoBehaviour
{
    public bool axisTiltZ = false;
    public float axisTiltRangeZ = 2.0f;
	public float axisTiltRandZ = 0.2f;
    public bool dip = false;
    public float dipRange = 0.3f;
    public float dipRangeRand = 0.1f;
    public float interpTime = 1.0f;
    public float interpRandRange = 0.5f;
    public bool useCamRange = true;
    public float camActivationRangeZ = 100;
    private float finalTiltRangeZ;
    private float finalDipRange;
    private float finalInterpTime;

    private float finalTiltRandZ;
    private float finalDipRandRange;

    private float elapsedTime;
    private float dir;
    private	float	t;
    private float origRotZ;
    private float origPosY;

    private bool getNewValues;


	// Use this for initialization
	void		Start ()
	{
        getNewValues = true;
        if (axisTiltZ)
        {
            // Random.Range with floats gives a value from 0 up to axisTiltRandZ, so with the
            // defaults the swing lands in 2.0..2.2 degrees each way.
            finalTiltRangeZ = axisTiltRangeZ + Random.Range(0, axisTiltRandZ);
        }

        if (dip)
        {
            finalDipRange = dipRange + Random.Range(0, dipRangeRand);
        }

        finalInterpTime = interpTime + Random.Range(0, interpRandRange);

        // A zero period would make t = elapsedTime / finalInterpTime a division by zero.
        if (finalInterpTime == 0)
        {
            Debug.Log("ERROR: interpolation time cannot be zero! overriding to 1.0f");
            finalInterpTime = 1.0f;
        }

        origRotZ = this.transform.localRotation.eulerAngles.z;
        origPosY = this.transform.localPosition.y;

        // Start half way through a half-cycle, moving in the rising direction; t is the eased value
        // there, where no swing is on the pose yet.
        elapsedTime = finalInterpTime * 0.5f;
        dir = 1;
        t = 0.5f;
    }

    // Update is called once per frame
    void Update()
    {


        if (useCamRange)
        {
            float distZFromCam = this.transform.position.z - Camera.main.transform.position.z;

            // Beyond the activation distance the pose is frozen and the flag set, so the next
            // in-range frame rebases; behind the camera (negative distance) it is frozen without
            // rebasing.
            if (distZFromCam > camActivationRangeZ)
            {
                getNewValues = true;
                return;
            }
            else if (distZFromCam < 0)
                return;

            if (getNewValues)
            {
                getNewValues = false;
                // Re-read the base pose on entering range, less the swing still on it from the last
                // frame, before the ranges are re-rolled. finalInterpTime is not re-rolled; only
                // Start picks it.
                origRotZ = this.transform.localRotation.eulerAngles.z - Mathf.Lerp(-finalTiltRangeZ, finalTiltRangeZ, t);
                // When a feature is off its range is still 0, so the subtracted swing is Lerp(0,
                // 0, t) = 0 and the base is simply the current value.
                origPosY = this.transform.localPosition.y - Mathf.Lerp(-finalDipRange, finalDipRange, t);

                if (axisTiltZ)
                {
                    finalTiltRangeZ = axisTiltRangeZ + Random.Range(0, axisTiltRandZ);
                }

                if (dip)
                {
                    finalDipRange = dipRange + Random.Range(0, dipRangeRand);
                }

                elapsedTime = finalInterpTime * 0.5f;
            }

        
        }

        elapsedTime += Time.deltaTime * dir;


        // Example: finalInterpTime 1.2, elapsedTime 1.19 and deltaTime 0.02 give 1.21, which is
        // clamped to 1.2 with dir flipped, so t reaches exactly 1 and the next frame runs
        // backwards.
        if (elapsedTime >= finalInterpTime && dir > 0)
        {
            elapsedTime = finalInterpTime;
            dir = -1;
        }
        if (elapsedTime <= 0 && dir < 0)
        {
            elapsedTime = 0;
            dir = 1;
        }

        t = elapsedTime / finalInterpTime;
        t = clInterpolator.LinearToCosInterpolation(t);

        if (axisTiltZ)
        {
            this.transform.localRotation = Quaternion.Euler(transform.localRotation.eulerAngles.x, transform.localRotation.eulerAngles.y, origRotZ + Mathf.Lerp(-finalTiltRangeZ, finalTiltRangeZ, t));
        }

        if (dip)
        {
            this.transform.localPosition = new Vector3(transform.localPosition.x, origPosY + Mathf.Lerp(-finalDipRange, finalDipRange, t), transform.localPosition.z);
        }


    }



}
