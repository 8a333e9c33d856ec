/*
 * A tutorial step that plays a chosen training animation in its window and finishes when that
 * window closes.
 */
using UnityEngine;
using Mimenia.SDK.Tutorial;

/// <summary>
/// UITraningAnim uses member names as animator state names and localization keys, so renaming one
/// needs a matching state and text.
/// </summary>
public enum TraningAnimationEnum
{
    Raskok,
    Explanations,
    BuyVillager,
    BuyOutpost,
    BuyHut,
    BuyBarracks,
    BuyCastle,
    BuyFarm,
    PeopleWork,
    Infrastructure,
    WealthMargin,
    SoldierTowerArmy,
    How_we_conquer,
    FirstBattle,
    BandAid,
    ReByAndPlay
}

public class TutorialStageShowAnimation : TutorialAction
{
    public const string Name = "Windows/ShowAnimation";
    public const string Description = "Открывает окно с анимацией.";
    [Tooltip("Тип анимации")]
    public TraningAnimationEnum typeAnim;

    protected override void Begin()
    {
        // The OK button's GameObject is the one object passed to the camera allowance while the
        // step runs.
        GameCamera.Allow(this, GameCamera.Restrictions.None, null, new GameObject[]{UITraningAnim.instance.okButton.gameObject});
        UITraningAnim.instance.PlayAnim(typeAnim);
        // Closing the window is what finishes this step.
        UITraningAnim.instance.OnThisClosed += Complete;
    }

    protected override void End()
    {
        // Releases the camera lock and the close handler taken in Begin.
        GameCamera.Disallow(this);
        UITraningAnim.instance.OnThisClosed -= Complete;
    }
}
