/*
 * Adds an upgrade button to one update-type row. Init compares the queue's overall level, this
 * type's level and the next upgrade level. From these it decides whether to show the button,
 * whether it is clickable and which level to display. A click opens a priced confirmation dialog.
 * Confirming calls TryUpdate and reopens UIUpdateInterface for the entity; cancelling only reopens
 * it.
 */
using Mimenia.SDK.Entities;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Items;
using UnityEngine;
using UnityEngine.UI;

public class UIUpdateInterfaceButton : UIUpdateInterfaceItem
{
    [Header("Button")]
    public GameObject UpdateCompleteIcon;

    public Button UpdateButton;
    public GameObject UpdateLevelPanel;
    public Text UpdateLevelText;

    Image buttonImage;

    void Awake()
    {
        if (UpdateButton != null)
            buttonImage = UpdateButton.GetComponent<Image>();
    }

    public override void Init(ComponentJobQueueData _job, ComponentJobQueue.UpdateType _type)
    {
        base.Init(_job, _type);

        var level = _job.GetUpdateLevel();
        var nextLevel = _job.GetUpdateLevel(_type);
        var nextUpgradeLevel = _job.Settings.GetNextUpgradeLevel(level, _type);
        // A negative result falls back to this type's level, which makes isUpgradable true, so the
        // row is valid only when the type matches the overall level.
        if (nextUpgradeLevel < 0)
            nextUpgradeLevel = nextLevel;

        bool isMaxLevel = nextLevel == level;
        bool isUpgradable = nextLevel == nextUpgradeLevel;

        // With level 2: type level 2 gives a valid, clickable row; type level 3 with next upgrade
        // level 3 gives a hidden button and the complete icon; type level 3 with next upgrade
        // level 5 gives a greyed button and panel text "5".
        bool isValid = isMaxLevel == true || isUpgradable == false;

        // Clearing first keeps handlers from earlier Init calls from piling up on the reused
        // button.
        UpdateButton.onClick.RemoveAllListeners();

        UpdateButton.gameObject.SetActive(isValid);
        if (isValid)
        {
            // The price is for the level after this type's current one; a null price leaves the
            // button greyed out.
            var price = _job.Settings.GetUpdatePriceForLevel(nextLevel + 1, _type);
            bool interactable = isMaxLevel && price != null;

            // Turning off raycastTarget stops a greyed button from receiving clicks; the null
            // material restores the normal look.
            buttonImage.raycastTarget = interactable;
            buttonImage.material = interactable ? null : Materials.Get(MaterialType.Grayscale);

            if (interactable == true)
            {
                UpdateButton.onClick.AddListener(() =>
                {
                    UIDialog.Show(
                        _job.Entity.EntityData.name.CapitalLocalize(),
                        ("upgrade_" + _type).Localize(),
                        price,
                        new UIDialog.ButtonInfo[]
                        {
                            new UIDialog.ButtonInfo("upgrade".Localize(), () =>
                            {
                                TryUpdate(_job, _type);
                                GUIManager.Instance.OpenWindow<UIUpdateInterface>(_job.Entity);
                            }, UIDialog.ButtonType.Blue, false),
                            new UIDialog.ButtonInfo("cancel".Localize(), () =>
                            {
                                GUIManager.Instance.OpenWindow<UIUpdateInterface>(_job.Entity);
                            }, UIDialog.ButtonType.Red, true)
                        }
                    );
                });
            }
        }

        // The level panel appears only for rows that are valid but behind the overall level.
        UpdateLevelPanel.SetActive(isValid && isMaxLevel == false);

        UpdateLevelText.text = nextUpgradeLevel.ToString();
        UpdateCompleteIcon.SetActive(!isValid);
    }

    void TryUpdate(ComponentJobQueueData _job, ComponentJobQueue.UpdateType _type)
    {
        _job.TryUpdate(_type);
    }
}
