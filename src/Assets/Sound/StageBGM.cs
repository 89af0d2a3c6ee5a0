/*
 * Switches background music between the stage and boss tracks. It fades out the other track when
 * that one is active and playing, starts the requested track unless it is already playing, and
 * records it as activeBGM.
 */
using UnityEngine;

public class StageBGM : MonoBehaviour
{
    [SerializeField]
    private AudioSourceController stageBGM;
    [SerializeField]
    private AudioSourceController bossBGM;
    [SerializeField]
    private AudioSourceController activeBGM;

    [SerializeField]
    private float fadeDuration = 4;

    public void PlayStageBGM()
    {
        // Fades out boss stage bgm.
        if (activeBGM == bossBGM && bossBGM.IsPlaying())
            bossBGM.FadeOut(false);

        // A requested track that is already playing is left alone and not restarted, and in that
        // case activeBGM is not updated.
        if (!activeBGM || !stageBGM.IsPlaying())
        {
            stageBGM.Play();
            activeBGM = stageBGM;
        }
    }

    public void PlayBossStageBGM()
    {
        // Fades out normal stage bgm.
        if (activeBGM == stageBGM && stageBGM.IsPlaying())
            stageBGM.FadeOut(false);

        if (!activeBGM || !bossBGM.IsPlaying())
        {
            bossBGM.Play();
            activeBGM = bossBGM;
        }
    }

    public void FadeOut()
    {
        if (activeBGM && activeBGM.IsPlaying())
            activeBGM.FadeOut(false);
    }
}
