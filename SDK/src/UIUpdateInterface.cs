/*
 * Shows the upgrade panel for an entity with job-queue data. Open(entity) succeeds only when that
 * data exists, its settings allow updates and the base window opens; Init then fills the name,
 * description, level and one list item per update setting. The two-argument Open also remembers a
 * window to reopen. When this window closes, WindowClosed defers WindowClosedCheck, which reopens
 * that window only if no other window is open.
 */
using Mimenia.SDK;
using Mimenia.SDK.Entities;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Items;
using UnityEngine;
using UnityEngine.UI;

public class UIUpdateInterface : WindowBase
{
    public Text Name;
    public Text Description;
    public Text UpdateLevel;

    public GUIList UpdateList;

    WindowBase targetWindow;

    public bool Open(EntityBase _entity, WindowBase _window)
    {
        if (Open(_entity))
        {
            targetWindow = _window;

            // Removing before adding keeps a single subscription when Open is called again while
            // one is still attached.
            OnThisClosed -= WindowClosed;
            OnThisClosed += WindowClosed;

            return true;
        }
        else
            return false;
    }

    void WindowClosed()
    {
        // A zero timeout runs the check later, outside the close callback itself.
        GUIManager.Instance.CallTimeout(WindowClosedCheck, 0f);
    }

    void WindowClosedCheck()
    {
        // Returning early keeps both the target and the subscription, so a later close of this
        // window can try again.
        if (GUIManager.Instance.AnyWindowsOpened(true))
            return;

        if (targetWindow != null)
        {
            targetWindow.Open();
            targetWindow = null;
        }

        OnThisClosed -= WindowClosed;
    }

    public override bool Open(EntityBase _entity)
    {
        var jobData = _entity != null ? _entity.GetData<ComponentJobQueueData>() : null;
        if (jobData != null && jobData.Settings.AllowUpdates && Open())
        {
            Init(jobData);
            return true;
        }
        else
            return false;
    }

    public void Init(ComponentJobQueueData _data)
    {
        var entityData = _data.Entity.EntityData;
        Name.text = entityData.name.CapitalLocalize();
        Description.text = Language.Get("upgradeDescription", entityData.Category.ToString());

        int updateLevel = _data.GetUpdateLevel();
        // The shown level is one-based: stored level 0 displays as "1".
        UpdateLevel.text = (updateLevel + 1).ToString();

        UpdateList.Clear();
        for (int i = 0; i < _data.Settings.UpdateSettings.Length; i++)
        {
            // The settings index is cast straight to UpdateType, so UpdateSettings must follow the
            // enum's order.
            var type = (ComponentJobQueue.UpdateType)i;
            var item = UpdateList.GetItem<UIUpdateInterfaceItem>();
            item.Init(_data, type);
        }
    }
}
