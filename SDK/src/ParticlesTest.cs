/*
 * Debug helper that uses number keys to play resource particle effects and to reset saved data.
 */
using UnityEngine;
using Mimenia.SDK.Items;

public class ParticlesTest : MonoBehaviour {
    [Id(typeof(ItemDatabase))]
	public int id;
    int total;
    public int amount = 15;
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            // Arguments are evaluated left to right, so with total 0 and amount 15 the call gets 0
            // and 15 and total becomes 15.
            HUD.instance.SetupResourceParticles(id, transform.position, total, total += amount);
        }

        if (Input.GetKeyDown(KeyCode.Alpha4))
        {
            HUD.instance.SetupResourceParticlesToWorldPoint(id, transform.position, total, total += amount);
        }

        if (Input.GetKeyDown(KeyCode.Alpha0))
        {
            // Wipes all saved preferences and reloads the first scene.
            PlayerPrefs.DeleteAll();
            Application.LoadLevel(0);
        }
	}
}
