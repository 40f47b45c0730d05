/*
 * Counts a label's number up toward the total score each frame, then sets it to the round score.
 */
using UnityEngine;
using System.Collections;

//Quick Menu To Show Score For Guest Campaign
public class GuestScoreScreen : ALRORIOSingleton<GuestScoreScreen>
{
	MenuText scoreLabel;
	
	public void UpdateGUI()
	{
		if (scoreLabel == null)
			scoreLabel = this.gameObject.GetComponent<MenuText>();
		this.StartCoroutine(CR_ShowFinalScore());
	}
	
	IEnumerator CR_ShowFinalScore()
	{
		float amount = (float)ReferenceManager.I.scoreSystem.totalScore;
        float current = 0;
        // Each frame moves 2% of what remains into the shown value, so a total of 100 adds 2, then
        // 1.96, and stops once under 0.5 remains.
        while (amount > 0.5f) {
            yield return new WaitForEndOfFrame();
            float add = amount * 0.02f;
            current += add;
            amount -= add;
			
			string postGameLabelNewText = current.ToString("000");
			if (postGameLabelNewText != scoreLabel.Text)
			{
				scoreLabel.Text = postGameLabelNewText;
			}
        }
		scoreLabel.Text = ReferenceManager.I.scoreSystem.roundScore.ToString("000");
	}
}
