// The scene the start builds: the objects a level holds, with their serialized fields set before
// Awake. The tests build the same scene.
using Mimenia.SDK;
using Mimenia.SDK.Entities;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Items;
using Mimenia.SDK.Plugins;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the built objects so the start and the tests can reach them after Build.
/// </summary>
public static class Scene
{
    public static WindowBase BuildingInfo;
    public static UIUpdateInterface UpdateWindow;
    public static UIDialog Dialog;
    public static ComponentJobQueue SawmillQueue;
    public static UITraningAnim TrainingWindow;
    public static TutorialStageShowAnimation[] TutorialStages;
    public static BoatBoxes[] Boxes;

    public static void Build(int level)
    {
        // ShopButton shares the Button's object; the start's Reset fills ShopButton.Button from
        // this scene.
        var shop = Make<Button>("ShopButton");
        shop.gameObject.AddComponent<ShopButton>();
        Make<RailwayStation>("RailwayStation");
        Make<GUIManager>("GUIManager");
        Make<Polo>("Polo");
        Make<UIRoulette>("UIRoulette");
        BuildingInfo = Make<WindowBase>("BuildingInfo");

        UpdateWindow = Make<UIUpdateInterface>("UIUpdateInterface");
        UpdateWindow.Name = Make<Text>("Name", UpdateWindow);
        UpdateWindow.Description = Make<Text>("Description", UpdateWindow);
        UpdateWindow.UpdateLevel = Make<Text>("Level", UpdateWindow);
        UpdateWindow.UpdateList = Make<GUIList>("List", UpdateWindow);
        // The row is only the list's template: it stays inactive, so searches that skip inactive
        // objects never find it.
        var row = Make<UIUpdateInterfaceButton>("Row", UpdateWindow);
        row.gameObject.SetActive(false);
        row.Image = Make<Image>("Icon", row);
        row.Text = Make<Text>("Percent", row);
        row.UpdateCompleteIcon = Make<Transform>("Complete", row).gameObject;
        row.UpdateButton = Make<Button>("Button", row);
        // The start reads this Image's material to tell greyed buttons from active ones.
        row.UpdateButton.gameObject.AddComponent<Image>();
        row.UpdateLevelPanel = Make<Transform>("LevelPanel", row).gameObject;
        row.UpdateLevelText = Make<Text>("LevelText", row);
        UpdateWindow.UpdateList.Prefab = row;

        Dialog = Make<UIDialog>("UIDialog");
        Dialog.Title = Make<Text>("Title", Dialog);
        Dialog.Text = Make<Text>("Text", Dialog);
        Dialog.Price = Make<Text>("Price", Dialog);
        Dialog.Buttons = new[] { Make<Button>("Button1", Dialog), Make<Button>("Button2", Dialog) };
        foreach (var button in Dialog.Buttons)
        {
            // UIDialog.Show reads a button's Text and Image from the button's own object.
            button.gameObject.AddComponent<Text>();
            button.gameObject.AddComponent<Image>();
        }
        Dialog.BlueSprite = new Sprite { name = "blue" };
        Dialog.RedSprite = new Sprite { name = "red" };

        SawmillQueue = Make<ComponentJobQueue>("Sawmill");
        SawmillQueue.UpdateIcons = new[] { new Sprite { name = "speed" }, new Sprite { name = "capacity" }, new Sprite { name = "income" } };
        // Each setting's Prices and Koefs have equal length: 3, 4 and 1 entries.
        SawmillQueue.Settings = new JobQueueSettings
        {
            UpdateSettings = new[]
            {
                new UpdateSetting { Prices = new[] { null, new Item(1, 50), new Item(1, 80) }, Koefs = new[] { 0f, 0.25f, 0.5f } },
                new UpdateSetting { Prices = new[] { null, new Item(10, 20), null, new Item(10, 40) }, Koefs = new[] { 0f, 0.1f, 0.1f, 0.3f } },
                new UpdateSetting { Prices = new Item[] { null }, Koefs = new[] { -0.1f } },
            }
        };

        TrainingWindow = Make<UITraningAnim>("UITraningAnim");
        TrainingWindow.okButton = Make<Button>("OK", TrainingWindow);
        TrainingWindow.TitleText = Make<Text>("Title", TrainingWindow);
        var animator = Make<Animator>("Animator", TrainingWindow);
        // Only Raskok gets a clip, 4 s long; BuyFarm, the second stage's animation, has none.
        animator.clips.Add(new AnimationClip { name = "Raskok", length = 4 });
        Set(TrainingWindow, "trainingAnimator", animator);
        TutorialStages = new[] { Make<TutorialStageShowAnimation>("Stage1"), Make<TutorialStageShowAnimation>("Stage2") };
        TutorialStages[0].typeAnim = TraningAnimationEnum.Raskok;
        TutorialStages[1].typeAnim = TraningAnimationEnum.BuyFarm;

        Make<FireBaseMimenia>("FireBase");
        var soaring = Make<SoaringText>("SoaringText");
        soaring.Label = soaring.gameObject.AddComponent<Text>();

        var hud = Make<HUD>("HUD");
        hud.Counter = Make<Text>("Counter", hud);
        hud.CounterPoint = hud.Counter.transform;
        hud.CounterPoint.position = new Vector3(0, 10, 0);
        Make<ParticlesTest>("ParticlesTest").id = 1;

        Make<Steamship>("Steamship");
        var pool = Make<SpawnPool>("ParticlesPool");
        pool.poolName = "particles";
        var puff = Make<Transform>("Puff", pool);
        // The puff template is inactive, so it is never counted among the playing puffs.
        puff.gameObject.SetActive(false);
        Make<ParticleSystem>("Smoke", puff);
        pool.prefabs.Add(puff);
        Boxes = new[] { Make<BoatBoxes>("Box1"), Make<BoatBoxes>("Box2") };
        foreach (var box in Boxes)
        {
            box.bubble = Make<BoatBubble>("Bubble", box);
            box.bubble.Label = box.bubble.gameObject.AddComponent<Text>();
            var toggle = Make<SpriteToggle>("Look", box);
            toggle.Image = toggle.gameObject.AddComponent<Image>();
            toggle.ActiveSprite = new Sprite { name = "open" };
            toggle.InactiveSprite = new Sprite { name = "closed" };
            // The start finds this toggle as the box's first SpriteToggle, so it must stay the
            // only one.
            Set(box, "spriteToggle", toggle);
        }
    }

    // The player's sawmill, run by the scene's job queue.
    public static EntityBase Sawmill()
    {
        // EntityData = { ... } sets members of the existing EntityData object and creates none, so
        // EntityBase must supply one.
        var sawmill = new EntityBase { EntityData = { name = "sawmill", Category = EntityCategory.Production } };
        sawmill.Data.Add(new ComponentJobQueueData(sawmill, SawmillQueue));
        Player.Active.Entities.Add(sawmill);
        return sawmill;
    }

    // The scene sets private serialized fields too.
    static void Set(object target, string field, object value)
    {
        // Only fields declared on the target's own runtime type are found; a wrong name or
        // inherited private field gives null and SetValue throws.
        target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(target, value);
    }

    static T Make<T>(string name, Component parent = null) where T : Component, new()
    {
        var go = new GameObject(name);
        if (parent != null)
            go.transform.parent = parent.transform;
        // Every GameObject already has its Transform, so that one is returned, not a second added.
        return typeof(T) == typeof(Transform) ? (T)(Component)go.transform : go.AddComponent<T>();
    }
}
