/*
 * Camera sizes and a scaler for one aspect ratio, with the scaler defaulting to 1.
 */
using UnityEngine;

[System.Serializable]
public class ResolutionInfor
{
    public float Aspect;
    public float CamSize;
    public float PerspectiveSize;
    public float Scaler = 1;
}
