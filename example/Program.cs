// The host's part: starts the plugin as the Eco server and Asphalt do, builds a small world and a
// player, and plays the player's moves.
using System;
using System.Linq;
using Asphalt.Api.Event;
using Asphalt.Api.Event.PlayerEvents;
using Asphalt.Service;
using Eco.Core.Plugins.Interfaces;
using Eco.Gameplay.Interactions;
using Eco.Gameplay.Objects;
using Eco.Gameplay.Players;
using Eco.Gameplay.Skills;
using Eco.Mods.TechTree;
using Eco.Shared.Items;
using Eco.Shared.Math;
using Eco.World;
using VeinMiner;
using VeinMiner.Skills;

// Sets the plugin's [Inject] storage, writing its JSON defaults on a first run; it comes before
// OnEnable, in the same order as the test Host.
ServiceHelper.InjectValues();
VeinMinerPlugin plugin = new VeinMinerPlugin();
plugin.OnEnable();
Console.WriteLine(((IServerPlugin)plugin).GetStatus());

Player player = new Player();
player.User.SkillPoints = 500;
player.User.Stomach.Calories = 1000;
// A refused LevelUp returns false, which is ignored here; MiningSkill goes first because
// VeinMinerSkill requires it, and VeinMinerSkill twice buys range level 2.
foreach (Type skill in new[] { typeof(MiningSkill), typeof(VeinMinerSkill), typeof(VeinMinerSkill), typeof(VeinMinerEfficiencySkill) })
    player.User.LevelUp(skill);
foreach (Skill skill in player.User.Skills)
    Console.WriteLine($"{skill.FriendlyName}: level {skill.Level}");
Console.WriteLine($"Skill points left: {player.User.SkillPoints}");

// A line of iron ore from x = 0 to 8, inside stone.
Vector3i[] box = Enumerable.Range(0, 99).Select(i => new Vector3i(i / 9 - 1, i / 3 % 3 - 1, i % 3 - 1)).ToArray();
// x runs from -1 to 9 (i = 98 gives (9, 1, 1)), y and z from -1 to 1: 99 positions, 9 ore and 90
// stone.
foreach (Vector3i position in box)
    World.SetBlock(position.Y == 0 && position.Z == 0 && position.X >= 0 && position.X <= 8 ? typeof(IronOreBlock) : typeof(StoneBlock), position);

PickaxeItem pickaxe = new PickaxeItem();
// Interact opens the player's two-second window, then Left strikes with the pickaxe; both aim at
// the ore at (0, 0, 0).
foreach (InteractionMethod method in new[] { InteractionMethod.Interact, InteractionMethod.Left })
    EventManager.CallEvent(new PlayerInteractEvent(new InteractionContext { Player = player, Method = method, Block = World.GetBlock(new Vector3i(0, 0, 0)), BlockPosition = new Vector3i(0, 0, 0), SelectedItem = pickaxe }));

// Broken blocks read back as EmptyBlock, so they count as neither type.
int Left(Type type) => box.Count(position => World.GetBlock(position).GetType() == type);
Console.WriteLine($"Iron ore left: {Left(typeof(IronOreBlock))} of 9, stone left: {Left(typeof(StoneBlock))} of 90");
Console.WriteLine($"Calories left: {player.User.Stomach.Calories}, pickaxe durability left: {pickaxe.Durability}");
Console.WriteLine($"Rubble spawned: {RubbleObject.Spawned.Count}");
