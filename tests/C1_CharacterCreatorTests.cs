/*
 * Tests the character creator. OpenCreator builds the Customize scene with the fighter model, a
 * dummy FighterStats and the creator's scripts on one panel. Shown summarises what is visible on
 * the fighter. The test picks the middleweight, changes each cosmetic, and checks that the
 * middleweight's save file changed while the lightweight's did not. After a restart the same
 * appearance must come back.
 */
using System.IO;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>C1: the character creator shows a custom fighter and saves each change for that fighter.</summary>
public class C1_CharacterCreatorTests : GameTest
{
    Create_CustomizeCharacter creator;
    Custom_Clothes clothes;
    Custom_Hairs_Beards hairs;
    PlayerInfoScript info;
    GameObject fighter;

    /// <summary>The creator scene: the fighter model, a dummy FighterStats, and the panel's scripts on one object.</summary>
    void OpenCreator()
    {
        EngineDriver.LoadScene("Customize", () =>
        {
            // The body mesh found here is shared by Customize_Body and Custom_Clothes. Its second
            // material carries the gloves texture that Shown reads.
            fighter = (GameObject)Object.Instantiate(Resources.Load("PrefabMeshes/Base"));
            var body = fighter.transform.FindDeepChild("Mesh").GetComponent<SkinnedMeshRenderer>();
            var dummy = NewObject("TestDummy");
            dummy.AddComponent<FighterStats>();
            var panel = NewObject("Creator");
            panel.AddComponent<Customize_Body>().PlayerMesh = body;
            info = panel.AddComponent<PlayerInfoScript>();
            info.NameText = NewText("Name");
            info.WeightClassText = NewText("Weight");
            info.HealthText = NewText("Health");
            clothes = panel.AddComponent<Custom_Clothes>();
            clothes.PlayerMesh = body;
            clothes.ShortsMesh = fighter.transform.FindDeepChild("Shorts").GetComponent<SkinnedMeshRenderer>();
            hairs = panel.AddComponent<Custom_Hairs_Beards>();
            hairs.PlayerGO = fighter;
            hairs.DummyGO = dummy;
            creator = panel.AddComponent<Create_CustomizeCharacter>();
            creator.TestDummyGO = dummy;
            creator.Player1GO = fighter;
            creator.Player1Country = NewText("Country");
            creator.Player1Style = NewText("Style");
            creator.Player1Name = NewText("Player1Name");
            // Three weight-class images are created, one per class.
            creator.WeightImageList = Enumerable.Range(0, 3).Select(i => NewObject("Weight" + i).AddComponent<Image>()).ToArray();
        });
        EngineDriver.Step();
    }

    /// <summary>What the player sees of the fighter: hair and beard with colours, gloves, shorts.</summary>
    string Shown()
    {
        // Shown lists each active child of the head bone that has a Renderer as its name and
        // colour. Hair comes first and the beard after a comma. Then it adds the gloves texture
        // name, and the shorts texture name, or "none" when the shorts renderer is disabled.
        var head = fighter.transform.FindDeepChild("Bip001 Head");
        var worn = head.Cast<Transform>().Where(t => t.gameObject.activeSelf && t.GetComponent<Renderer>())
            .Select(t => t.name + " " + t.GetComponent<Renderer>().material.color);
        var shorts = clothes.ShortsMesh;
        return string.Join(", ", worn) + " | gloves " + clothes.PlayerMesh.materials[1].mainTexture.name
               + " | shorts " + (shorts.enabled ? shorts.materials[0].mainTexture.name : "none");
    }

    /// <summary>
    /// Saved reads a string tag from the middleweight fighter's save file.
    /// </summary>
    static string Saved(string tag) => ES2.Load<string>("My_MW_Fighter.txt?tag=" + tag);

    [Fact]
    public void C1_middleweight_choices_are_saved_for_that_fighter_and_shown_after_reload()
    {
        Spawn<CreateNewPlayer>(c => c.DemoThankYouBanner = NewObject("Banner")); // the main menu's first run
        EngineDriver.Step();
        // The lightweight file's text is kept so the test can show later that it was not
        // rewritten.
        string lightweight = File.ReadAllText(Path.Combine(SaveDir, "My_LW_Fighter.txt"));

        OpenCreator();
        // The first weight image is white before any choice is made.
        Assert.Equal(Color.white, creator.WeightImageList[0].color);
        // Choosing middleweight sets Current_Custom_Fighter to 1 and highlights only the middle
        // image. It also shows Middleweight with health 100.
        creator.ShowMiddleWeight();
        Assert.Equal(1, ObscuredPrefs.GetInt("Current_Custom_Fighter"));
        Assert.Equal(new[] { Color.gray, Color.white, Color.gray }, creator.WeightImageList.Select(i => i.color));
        Assert.Equal("Middleweight", info.WeightClassText.text);
        Assert.Equal("100", info.HealthText.text);

        // Every saved name must differ after one change of each item.
        string[] before = { Saved("Shorts_Name"), Saved("Gloves_Name"), Saved("Hair_Name"), Saved("Beard_Name") };
        clothes.Shorts_Change();
        clothes.Gloves_Change();
        hairs.ChangeHairs();
        hairs.ChangeBeard();
        hairs.Change_Hair_Color();
        hairs.Change_Hair_Color();
        hairs.Change_Beard_Color();
        string[] after = { Saved("Shorts_Name"), Saved("Gloves_Name"), Saved("Hair_Name"), Saved("Beard_Name") };
        for (int i = 0; i < after.Length; i++) Assert.NotEqual(before[i], after[i]);
        // Two hair colour changes leave ColorEnum at 2, and one beard colour change leaves
        // ColorEnum_Beard at 1.
        Assert.Equal(2, ES2.Load<int>("My_MW_Fighter.txt?tag=ColorEnum"));
        Assert.Equal(1, ES2.Load<int>("My_MW_Fighter.txt?tag=ColorEnum_Beard"));
        Assert.Equal(lightweight, File.ReadAllText(Path.Combine(SaveDir, "My_LW_Fighter.txt")));

        string shown = Shown();
        // The shown summary must name exactly the saved hair, beard, gloves and shorts, and hair
        // and beard must end up in different colours.
        Assert.StartsWith(after[2] + " ", shown);
        Assert.Contains(", " + after[3] + " ", shown);
        Assert.EndsWith("| gloves " + after[1] + " | shorts " + after[0], shown);
        Assert.NotEqual(fighter.transform.FindDeepChild(after[2]).GetComponent<Renderer>().material.color,
                        fighter.transform.FindDeepChild(after[3]).GetComponent<Renderer>().material.color);
        NoScriptErrors();

        Restart();
        // Reopening after a restart must select the middleweight image and rebuild the same
        // summary from the saved values.
        OpenCreator();
        Assert.Equal(Color.white, creator.WeightImageList[1].color);
        Assert.Equal(shown, Shown());
        NoScriptErrors();
    }
}
