// Stand-ins for the car controller and bike kit assets: cameras that follow their target, and the
// types the scripts name. No driving physics.
using UnityEngine;

public class RCC_Settings
{
    public enum BehaviorType { }
}

public class RCC_Camera : MonoBehaviour
{
    public GameObject playerCar;

    public void SetPlayerCar(GameObject car)
    {
        playerCar = car;
    }

    void Update()
    {
        if (playerCar != null) transform.position = playerCar.transform.position;
    }
}

public class BikeControl : MonoBehaviour { }

public class BikeCamera : MonoBehaviour
{
    public Transform target;
    public Transform BikerMan;

    public void StartCam()
    {
        Update();
    }

    void Update()
    {
        if (target != null) transform.position = target.position;
    }
}
