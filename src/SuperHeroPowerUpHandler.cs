/*
 * On each trigger entry, checks the other collider's tag against nine obstacle, coin and power-up
 * tags and destroys the whole object on a match. Objects with any other tag pass through
 * untouched.
 */
using UnityEngine;

public class SuperHeroPowerUpHandler : MonoBehaviour {
    /*
     The items in the way during collision are destroyed
     */
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Obstacles") || other.CompareTag("Coins") || other.CompareTag("MegaCoins") || other.CompareTag("RadioTransistesPowerUp") || other.CompareTag("MagnetPowerUp") || other.CompareTag("TimeCapsulesPowerUp") || other.CompareTag("BikesPowerUp") || other.CompareTag("CarsPowerUp") || other.CompareTag("AutoRickshwasPowerUp"))
        {
            Destroy(other.gameObject);
        }
    }
}
