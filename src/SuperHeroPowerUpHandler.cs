using UnityEngine;

public class SuperHeroPowerUpHandler : MonoBehaviour {
    /*
     The items in the way during collision are destroyed
     */
    private void OnTriggerEnter(Collider other)
    {
        // Any object with one of these tags is destroyed on contact; an object with any other tag
        // passes through.
        if (other.GetComponent<Collider>().CompareTag("Obstacles") || other.GetComponent<Collider>().CompareTag("Coins") || other.GetComponent<Collider>().CompareTag("MegaCoins") || other.GetComponent<Collider>().CompareTag("RadioTransistesPowerUp") || other.GetComponent<Collider>().CompareTag("MagnetPowerUp") || other.GetComponent<Collider>().CompareTag("TimeCapsulesPowerUp") || other.GetComponent<Collider>().CompareTag("BikesPowerUp") || other.GetComponent<Collider>().CompareTag("CarsPowerUp") || other.GetComponent<Collider>().CompareTag("AutoRickshwasPowerUp"))
        {
            Destroy(other.gameObject);
        }
    }
}
