/*
 * Declares queries that return Bounds for expected next-frame changes in position and Euler
 * angles.
 */
using UnityEngine;

namespace FastShadowReceiver
{
    public interface ITransformPredictor
    {
        Bounds PredictNextFramePositionChanges();
        Bounds PredictNextFrameEulerAngleChanges();
    }
}
