/*
 * Fills an episode panel from a 1-based number, giving both images that episode's sprite, and
 * unlocks it by swapping the inactive panel for the active one.
 */
using UnityEngine;
using UnityEngine.UI;

public class EpisodePanelData : MonoBehaviour {

    public int EpiNum;
    public Text Title;
    public GameObject ActivePanel;
    public GameObject InActivePanel;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public Sprite[] _EpisodeImages;
    public Image ActiveImage;
    public Image InactiveImage;

    public void initialize(int i)
    {
        EpiNum = i;
        Title.text = "EPISODE " + i;
        // Episode 3 uses index 2; zero throws.
        ActiveImage.sprite = _EpisodeImages[i-1];
        InactiveImage.sprite = _EpisodeImages[i-1];
    }

    public void UnlockEpisode()
    {
        InActivePanel.SetActive(false);
        ActivePanel.SetActive(true);
    }
}
