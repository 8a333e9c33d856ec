/*
 * A window that shows one training animation. PlayAnim records which animation and opens the
 * window. OnOpen wires the OK button to close the window, plays the matching animator state and
 * title, and keeps OK hidden until near the end of the clip.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Mimenia.SDK.GUI;

public class UITraningAnim : WindowBase
{
    public Button okButton;
    public Text TitleText;
    public static UITraningAnim instance;
    TraningAnimationEnum _currentState;
    [SerializeField]
    Animator trainingAnimator;

    protected override void Awake()
    {
        // Each Awake overwrites instance, so the most recently awakened window is the one tutorial
        // steps use.
        instance = this;
        base.Awake();
    }

    public override void OnClose()
    {
        // Removing all listeners on close keeps the Close handlers added in OnOpen from stacking
        // up across reopenings.
        okButton.onClick.RemoveAllListeners();
        base.OnClose();
    }

    public override void OnOpen()
    {
        base.OnOpen();
        okButton.onClick.AddListener(delegate
        {
            Close(false);
        });
        trainingAnimator.gameObject.SetActive(true);
        trainingAnimator.CrossFade(_currentState.ToString(), 0);

        TitleText.text = Language.Get(_currentState.ToString());
        StartCoroutine(WaitAndUnblockButtons());
    }


    IEnumerator WaitAndUnblockButtons()
    {
        okButton.gameObject.SetActive(false);

        // OK appears 1.5 s before the current clip ends, so after 2.5 s for a 4 s clip.
        yield return new WaitForSeconds(trainingAnimator.GetCurrentAnimatorStateInfo(0).length - 1.5f);
        okButton.gameObject.SetActive(true);
    }

    public void PlayAnim(TraningAnimationEnum anim)
    {
        // Stored first, because OnOpen reads it to choose the animator state and the title.
        _currentState = anim;
        Open();
    }
}
