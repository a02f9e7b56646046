/*
 * Loads the game's data the way the jobs do: every weight class must have at least seven named
 * store fighters with health. It also checks that paths resolve regardless of case, that fighting
 * styles list moves with Moves components, that the base mesh has its head bone and two materials,
 * and that an arena texture loads by name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The game's data as the jobs load it with Resources.</summary>
public class ResourcesDataTests : GameTest
{
    [Fact]
    public void Fighters_styles_and_meshes_load_with_their_components_and_children()
    {
        var fighters = Resources.LoadAll("Fighters").Cast<GameObject>().Select(g => g.GetComponent<FighterStats>()).ToList();
        foreach (FighterStats.WeightClass w in System.Enum.GetValues(typeof(FighterStats.WeightClass)))
            Assert.True(fighters.Count(f => f.weightclass == w && f.Avaible_Store && f.Health > 0 && f.Name != "") >= 7, w.ToString());
        // A lower-case path must return the same loaded object as the exact one.
        Assert.Same(Resources.Load("Fighters/Halk"), Resources.Load<GameObject>("fighters/halk"));

        var style = Resources.Load<GameObject>("Styles/BOXING").GetComponent<Fighting_Styles>();
        Assert.NotEmpty(style.Standup_List);
        Assert.All(style.Standup_List.Concat(style.Ground_List), m => Assert.NotNull(m.GetComponent<Moves>()));

        var mesh = (GameObject)Object.Instantiate(Resources.Load("PrefabMeshes/Base", typeof(GameObject)), Vector3.zero, Quaternion.identity);
        Assert.NotNull(mesh.transform.FindDeepChild("Bip001 Head"));
        Assert.Equal(2, mesh.transform.FindDeepChild("Mesh").GetComponent<SkinnedMeshRenderer>().materials.Length);
        Assert.Equal("Arena Red", Resources.Load<Texture>("ArenaTextures/Arena Red").name);
    }
}
