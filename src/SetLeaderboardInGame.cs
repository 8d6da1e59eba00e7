/*
 * Shows the top three Facebook leaderboard avatars and, when the player ranks lower, their own
 * avatar and rank. It runs only when a Facebook id is known and counts this run's score if it
 * beats the stored one.
 */
using System.Linq;
using com.miralio.sdkminigame;
using UnityEngine;
using UnityEngine.UI;

public class SetLeaderboardInGame : MonoBehaviour
{
	public Image[] avatars;

	public Text txtMyPos;

	private int myRank;

	private void Start()
	{
		if (!GameManager.Instance.MyIdFacebook.Equals(string.Empty))
		{
			var source = (from i in GameManager.Instance.listInfoUser
				orderby i.score descending
				select i).ToList();
			// myRank counts from 1, so the player's own entry must be in the list.
			for (int i = 0; i < source.Count; i++)
			{
				if (source[i].id.Equals(GameManager.Instance.MyIdFacebook))
				{
					myRank = i + 1;
					break;
				}
			}
			// A better run raises the stored score and re-sorts: with scores 50, 40, 30, own 30
			// and a run of 45, rank moves from 3 to 2.
			if (ScoreScripts.Score > source[myRank - 1].score)
			{
				source[myRank - 1].score = ScoreScripts.Score;
				source = (from i in source
					orderby i.score descending
					select i).ToList();
				for (int j = 0; j < source.Count; j++)
				{
					if (source[j].id.Equals(GameManager.Instance.MyIdFacebook))
					{
						myRank = j + 1;
						break;
					}
				}
			}
			for (int k = 0; k < 3; k++)
			{
				avatars[k].sprite = source[k].avatar;
				avatars[k].transform.parent.gameObject.SetActive(true);
			}
			if (myRank > 3)
			{
				avatars[3].sprite = source[myRank - 1].avatar;
				avatars[3].transform.parent.gameObject.SetActive(true);
				txtMyPos.text = myRank.ToString();
			}
		}
	}
}
