/*
 * Fills one row of the upgrade list with the update type's icon and its bonus as a signed
 * percentage.
 */
using Mimenia.SDK.Entities;
using Mimenia.SDK.GUI;
using UnityEngine;
using UnityEngine.UI;
public class UIUpdateInterfaceItem : GUIItem
{
    [Header("Update Info")]
    public Image Image;
    public Text Text;

    public virtual void Init(ComponentJobQueueData _job, ComponentJobQueue.UpdateType _type)
    {
        var level = _job.GetUpdateLevel();
        var nextLevel = _job.GetUpdateLevel(_type);
        var nextUpgradeLevel = _job.Settings.GetNextUpgradeLevel(level, _type);
        if (nextUpgradeLevel < 0)
            nextUpgradeLevel = nextLevel;

        bool isMaxLevel = nextLevel == level;
        bool isUpgradable = nextLevel == nextUpgradeLevel;

        // The icon is picked by the update type's byte value as an index into Owner.UpdateIcons.
        Image.sprite = _job.Owner.UpdateIcons[(byte)_type];
        // The coefficient is scaled by 100 and rounded: 0.15 shows "+15%", -0.1 shows "-10%" and 0
        // shows "0%".
        var koef = Mathf.RoundToInt(_job.Settings.GetUpdateKoefForLevel(isMaxLevel || !isUpgradable ? nextUpgradeLevel : nextLevel, _type) * 100);
        Text.text = (koef > 0 ? "+" + koef : koef.ToString()) + "%";
    }
}
