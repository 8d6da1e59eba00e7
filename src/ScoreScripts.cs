/*
 * Keeps the run score in the static Score, adding one point each time the accumulated time passes
 * an interval. That interval depends on the character, the movement stage and the x2 score skin.
 * When the panda dies it saves a new high score once and reports the stored high score to the SDK.
 * No points are added while the stage is Die or NoStart, or during a character trial.
 */
using UnityEngine;
using UnityEngine.UI;
using com.miralio.sdkminigame;

public class ScoreScripts : MonoBehaviour
{
	public static int Score = 0;
	public Text txtScore;
	private float time;
	private bool isSaveScore;

	/// <summary>
	/// Start overwrites this with 0.2, so every interval below is derived from 0.2 seconds.
	/// </summary>
	float offsetTime = 0.3f;
	
	void Start () {	
		Score = 0;
		txtScore.text = Score.ToString();
		offsetTime = 0.2f;
	}

	void Update()
	{
		if(PandaController.stage == PandaController.StagePanda.Die)
		{
			// isSaveScore is a latch set on every frame the panda is not dead, so the high-score
			// check and upload run once per death rather than every frame.
			if(isSaveScore)
			{
				isSaveScore = false;

				if(Score > GameManager.Instance.ScoreGame)
				{
					GameManager.Instance.isNewScore = true;
					GameManager.Instance.ScoreGame = Score;
					HelperScript.SetHighScore(GameManager.Instance.ScoreGame);
				}

				// Sends the value stored under the ScoreGame key, not Score itself.
				SDKManager.instance.UpdateScore(PlayerPrefs.GetInt("ScoreGame"));	
			}
		}
		else
			isSaveScore = true;

		if(!GameManager.Instance.isTrialCharacter && PandaController.stage != PandaController.StagePanda.Die && PandaController.stage != PandaController.StagePanda.NoStart)
		{
			// time returns to 0 after each point, so any overshoot is dropped. At most one point
			// is added per frame, so intervals shorter than a frame are capped at the frame rate.
			time += Time.deltaTime;
			// Character types without a case here earn no points.
			switch(GameManager.Instance.TypeCharacter)
			{
			// Per character, the base interval is offsetTime reduced by a fraction: 0 here, 0.1
			// for DED_PAN, 0.3 for GREEN_PAN, 0.5 for SUPER_PAN and 0.05 for INDIAN_PAN. BatFly,
			// Fast and Fly use the base, other stages double it, and the x2 skin halves the
			// result. Example: IRON_PAN in other stages without the skin scores every 0.4 s, while
			// SUPER_PAN in Fly with the skin scores every 0.05 s.
			case ConstanceTag.IRON_PAN:
				if(PandaController.stage == PandaController.StagePanda.BatFly 
					|| PandaController.stage == PandaController.StagePanda.Fast
					|| PandaController.stage == PandaController.StagePanda.Fly)
				{
					if(GameManager.Instance.isSkinX2_Score)
					{
						if(time>= offsetTime/2)
						{
							Score = Score + 1;
							txtScore.text = Score.ToString();
							time = 0;
						}
					}
					else
					{
						if(time>= offsetTime)
						{
							Score = Score +1;
							txtScore.text = Score.ToString();
							time = 0;
						}
					}
				}
				else
				{
					if(GameManager.Instance.isSkinX2_Score)
					{
						if(time >= offsetTime)
						{
							Score = Score + 1;
							txtScore.text = Score.ToString();
							time = 0;
						}
					}
					else
					{
						if(time>= offsetTime*2)
						{
							Score = Score + 1;
							txtScore.text = Score.ToString();
							time = 0;
						}
					}
				}
				break;
			case ConstanceTag.DED_PAN:
				if(PandaController.stage == PandaController.StagePanda.BatFly 
					|| PandaController.stage == PandaController.StagePanda.Fast
					|| PandaController.stage == PandaController.StagePanda.Fly)
				{
					if(GameManager.Instance.isSkinX2_Score)
					{
						if(time >= (offsetTime -0.1f*offsetTime)/2)
						{
							Score = Score + 1;
							txtScore.text = Score.ToString();
							time = 0;
						}
					}
					else
					{
						if(time>= (offsetTime -0.1f*offsetTime))
						{
							Score = Score +1;
							txtScore.text = Score.ToString();
							time = 0;
						}
					}
				}
				else
				{
					if(GameManager.Instance.isSkinX2_Score)
					{
						if(time >= (offsetTime -0.1f*offsetTime))
						{
							Score = Score + 1;
							txtScore.text = Score.ToString();
							time = 0;
						}
					}
					else
					{
						if(time>= (offsetTime -0.1f*offsetTime)*2)
						{
							Score = Score + 1;
							txtScore.text = Score.ToString();
							time = 0;
						}
					}
				}
				break;
			case ConstanceTag.GREEN_PAN:
				if(PandaController.stage == PandaController.StagePanda.BatFly 
					|| PandaController.stage == PandaController.StagePanda.Fast
					|| PandaController.stage == PandaController.StagePanda.Fly)
				{
					if(GameManager.Instance.isSkinX2_Score)
					{
						if(time >= (offsetTime -0.3f*offsetTime)/2)
						{
							Score = Score + 1;
							txtScore.text = Score.ToString();
							time = 0;
						}
					}
					else
					{
						if(time>= (offsetTime -0.3f*offsetTime))
						{
							Score = Score +1;
							txtScore.text = Score.ToString();
							time = 0;
						}
					}
				}
				else
				{
					if(GameManager.Instance.isSkinX2_Score)
					{
						if(time >= (offsetTime -0.3*offsetTime))
						{
							Score = Score + 1;
							txtScore.text = Score.ToString();
							time = 0;
						}
					}
					else
					{
						if(time>= (offsetTime -0.3*offsetTime)*2)
						{
							Score = Score + 1;
							txtScore.text = Score.ToString();
							time = 0;
						}
					}
				}
				break;
			case ConstanceTag.SUPER_PAN:
				if(PandaController.stage == PandaController.StagePanda.BatFly 
					|| PandaController.stage == PandaController.StagePanda.Fast
					|| PandaController.stage == PandaController.StagePanda.Fly)
				{
					if(GameManager.Instance.isSkinX2_Score)
					{
						if(time >= (offsetTime - 0.5f*offsetTime)/2)
						{
							Score++;
							txtScore.text = Score.ToString();
							time = 0;
						}
					}
					else
					{
						if(time>= (offsetTime - 0.5f*offsetTime))
						{
							Score++;
							txtScore.text = Score.ToString();
							time = 0;
						}
					}
				}
				else
				{
					if(GameManager.Instance.isSkinX2_Score)
					{
						if(time >= (offsetTime - 0.5f*offsetTime))
						{
							Score = Score + 1;
							txtScore.text = Score.ToString();
							time = 0;
						}
					}
					else
					{
						if(time>= (offsetTime - 0.5f*offsetTime )*2)
						{
							Score= Score +1;
							txtScore.text = Score.ToString();
							time = 0;
						}
					}
				}
				break;
			// BAT_PAN ignores the timer and adds a point on every unpaused frame, so its score
			// rate follows the frame rate. The tutorial pause flag applies during the tutorial and
			// the game pause flag otherwise.
			case ConstanceTag.BAT_PAN:
				if(GameManager.Instance.isTutorial)
				{
					if(!GameManager.Instance.isPauseTut)
					{
						Score = Score + 1;
						txtScore.text = Score.ToString();
						time = 0;
					}
				}
				else
				{
					if(!GameManager.Instance.isPauseGame)
					{
						Score = Score + 1;
						txtScore.text = Score.ToString();
						time = 0;
					}
				}
				break;
			case ConstanceTag.INDIAN_PAN:
				if(PandaController.stage == PandaController.StagePanda.BatFly 
					|| PandaController.stage == PandaController.StagePanda.Fast
					|| PandaController.stage == PandaController.StagePanda.Fly)
				{
					if(GameManager.Instance.isSkinX2_Score)
					{
						if(time >= (offsetTime -0.05f*offsetTime)/2)
						{
							Score = Score + 1;
							txtScore.text = Score.ToString();
							time = 0;
						}
					}
					else
					{
						if(time>= (offsetTime -0.05f*offsetTime))
						{
							Score = Score +1;
							txtScore.text = Score.ToString();
							time = 0;
						}
					}
				}
				else
				{
					if(GameManager.Instance.isSkinX2_Score)
					{
						if(time >= (offsetTime -0.05f*offsetTime))
						{
							Score = Score + 1;
							txtScore.text = Score.ToString();
							time = 0;
						}
					}
					else
					{
						if(time>= (offsetTime -0.05f*offsetTime)*2)
						{
							Score = Score + 1;
							txtScore.text = Score.ToString();
							time = 0;
						}
					}
				}
				break;
			}
		}
	}
}
