/*
 * Keeps one of fifteen weapon models active and mirrors that choice on a HUD weapon bar and
 * crosshair. The shared state is the static slot index selectedWeapon (0 to 14). Init restores it
 * from saved prefs, and Update changes it from next/previous keys or direct per-weapon bindings.
 * After each change, setSelectedWeapon recolours and resizes the bar icons and activates the
 * matching model. Next/previous stepping goes through switchWeaponForward or switchWeaponBackward,
 * which skip slots whose owned flag on SCRIPT_PLAYER_SYSTEM is not 1 and wrap at the ends; direct
 * bindings are queued as flags and resolved by PickWeaponFromBinding.
 */
using System;
[System.Serializable]
public class SCRIPT_WEAPON_SWITCH : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Weapon models by slot: dagger 0, axe 1, pistol 2, wand 3, shotgun 4, superShotgun 5, smg 6,
	/// minigun 7, dynamite 8, rocketlauncher 9, crossbow 10, claymore 11, flamethrower 12, railgun
	/// 13, reactor 14. Each successful selection activates one of these and deactivates the other
	/// fourteen.
	/// </summary>
	public UnityEngine.GameObject axe;
	public UnityEngine.GameObject dagger;
	public UnityEngine.GameObject claymore;
	public UnityEngine.GameObject pistol;
	public UnityEngine.GameObject shotgun;
	public UnityEngine.GameObject superShotgun;
	public UnityEngine.GameObject smg;
	public UnityEngine.GameObject minigun;
	public UnityEngine.GameObject rocketlauncher;
	public UnityEngine.GameObject wand;
	public UnityEngine.GameObject dynamite;
	public UnityEngine.GameObject crossbow;
	public UnityEngine.GameObject flamethrower;
	public UnityEngine.GameObject railgun;
	public UnityEngine.GameObject reactor;
	/// <summary>
	/// Crosshair image: its sprite is swapped per weapon, and its enabled flag follows the
	/// "Crosshair" pref every frame.
	/// </summary>
	public UnityEngine.UI.Image crosshairHUD;
	/// <summary>
	/// Crosshair sprites are picked by a fixed index per slot, and several slots share one: 0, 1
	/// and 11 use 9; 6 and 7 use 4; 5 and 12 use 7; 13 and 14 use 5. The highest index used is 11,
	/// so the array needs at least twelve entries.
	/// </summary>
	public UnityEngine.Sprite[] crosshair;
	[System.NonSerialized]
	public static int selectedWeapon = 0;
	/// <summary>
	/// Bar icons indexed by the same slot numbers as selectedWeapon. setSelectedWeapon passes each
	/// array index to hasAmmo and Update indexes up to 14, so the order must match the slots.
	/// </summary>
	public UnityEngine.UI.Image[] weaponImages;
	/// <summary>
	/// Upgrade icon sprites. Update uses indices up to 26, so the array needs at least 27 entries;
	/// each weapon's level 1 and level 2 sprites are fixed pairs that are not in slot order.
	/// </summary>
	public UnityEngine.Sprite[] weaponSprites;
	/// <summary>
	/// Seconds the weapon bar stays visible. Every switch sets it to 1, and Update counts it down
	/// by frame time.
	/// </summary>
	public float visibilityTimer;
	public UnityEngine.GameObject weaponBar;
	public UnityEngine.AudioClip weaponSwitchSound;
	public UnityEngine.AudioSource audioSource;
	/// <summary>
	/// Per-slot flags for direct weapon keys pressed this frame that passed the Use and ownership
	/// checks. The array is replaced by a fresh all-false one whenever a weapon key is pressed and
	/// after each binding selection.
	/// </summary>
	public bool[] pickedWeaponToSelect;
	/// <summary>
	/// Per-slot marks for slots already chosen during the current PickWeaponFromBinding pass; reset
	/// before each pass.
	/// </summary>
	public bool[] previouslySelectedWeaponFromBinding;
	/// <summary>
	/// Slot held before the last binding selection. Only SelectWeaponFromBinding writes it;
	/// next/previous stepping leaves it alone.
	/// </summary>
	public int previouslySelectedWeapon = 0;
	/// <summary>
	/// Instance copy of the static selectedWeapon, refreshed at the start of each Update. After a
	/// switch inside Update it still holds the old slot until the next frame.
	/// </summary>
	public int selectedGun;
	/// <summary>
	/// Menus whose open state blocks weapon input in Update. The upgrades manager also supplies the
	/// per-weapon upgrade levels used for icon sprites every frame.
	/// </summary>
	public SCRIPT_MANAGER_ROADMAP roadmapManager;
	public SCRIPT_MANAGER_UPGRADES upgradesManager;
	public SCRIPT_MANAGER_SPELLS spellsManager;
	/// <summary>
	/// Icon tints: ORG_COLOR for the selected slot when it has ammo, REST_COLOR for other slots
	/// with ammo, and EMPTY_COLOR for any slot hasAmmo reports as empty.
	/// </summary>
	public UnityEngine.Color ORG_COLOR;
	public UnityEngine.Color REST_COLOR;
	public UnityEngine.Color EMPTY_COLOR;
	/// <summary>
	/// Icon edge lengths written to sizeDelta: ORG_SIZE for unselected icons, SELECTED_SIZE for the
	/// selected one.
	/// </summary>
	public int ORG_SIZE = 70;
	public int SELECTED_SIZE = 90;
	
	public SCRIPT_WEAPON_SWITCH()
	{
		// Both flag arrays have one entry per slot. PickWeaponFromBinding loops exactly 15 times
		// over them and Update writes index 14, so their length must stay 15.
		pickedWeaponToSelect = new bool[15];
		previouslySelectedWeaponFromBinding = new bool[15];
	}
	
	/// <summary>
	/// Restores the saved weapon when the scene starts.
	/// </summary>
	public virtual void Start()
	{
		Init();
	}
	
	/// <summary>
	/// Applies the saved slot to the models and crosshair without touching the weapon bar icons.
	/// Slots 0, 1 and 11 apply unconditionally; the others apply only when their owned flag is 1.
	/// If the saved slot is unowned or outside 0 to 14, no model changes and the scene's own active
	/// states remain, yet selectedWeapon still holds the loaded value.
	/// </summary>
	public virtual void Init()
	{
		// Default 0 selects the dagger when no value is stored. This class only reads the "Active
		// Weapon" key and never writes it.
		selectedWeapon = FileBasedPrefs.GetInt("Active Weapon", 0);
		if ((selectedWeapon == 0))
		{
			crosshairHUD.sprite = crosshair[9];
			axe.SetActive(false);
			dagger.SetActive(true);
			claymore.SetActive(false);
			pistol.SetActive(false);
			shotgun.SetActive(false);
			superShotgun.SetActive(false);
			smg.SetActive(false);
			minigun.SetActive(false);
			rocketlauncher.SetActive(false);
			wand.SetActive(false);
			dynamite.SetActive(false);
			crossbow.SetActive(false);
			flamethrower.SetActive(false);
			railgun.SetActive(false);
			reactor.SetActive(false);
		}
		else
		{
			if ((selectedWeapon == 1))
			{
				crosshairHUD.sprite = crosshair[9];
				axe.SetActive(true);
				dagger.SetActive(false);
				claymore.SetActive(false);
				pistol.SetActive(false);
				shotgun.SetActive(false);
				superShotgun.SetActive(false);
				smg.SetActive(false);
				minigun.SetActive(false);
				rocketlauncher.SetActive(false);
				wand.SetActive(false);
				dynamite.SetActive(false);
				crossbow.SetActive(false);
				flamethrower.SetActive(false);
				railgun.SetActive(false);
				reactor.SetActive(false);
			}
			else
			{
				if ((selectedWeapon == 2))
				{
					// Example: a save holding slot 2 with gotPistol at 0 leaves every model as it
					// was. For the restore to take effect, the owned flags must already be set
					// when Init runs.
					if ((SCRIPT_PLAYER_SYSTEM.gotPistol == 1))
					{
						crosshairHUD.sprite = crosshair[0];
						axe.SetActive(false);
						dagger.SetActive(false);
						claymore.SetActive(false);
						pistol.SetActive(true);
						shotgun.SetActive(false);
						superShotgun.SetActive(false);
						smg.SetActive(false);
						minigun.SetActive(false);
						rocketlauncher.SetActive(false);
						wand.SetActive(false);
						dynamite.SetActive(false);
						crossbow.SetActive(false);
						flamethrower.SetActive(false);
						railgun.SetActive(false);
						reactor.SetActive(false);
					}
				}
				else
				{
					if ((selectedWeapon == 3))
					{
						if ((SCRIPT_PLAYER_SYSTEM.gotWand == 1))
						{
							crosshairHUD.sprite = crosshair[1];
							axe.SetActive(false);
							dagger.SetActive(false);
							claymore.SetActive(false);
							pistol.SetActive(false);
							shotgun.SetActive(false);
							superShotgun.SetActive(false);
							smg.SetActive(false);
							minigun.SetActive(false);
							rocketlauncher.SetActive(false);
							wand.SetActive(true);
							dynamite.SetActive(false);
							crossbow.SetActive(false);
							flamethrower.SetActive(false);
							railgun.SetActive(false);
							reactor.SetActive(false);
						}
					}
					else
					{
						if ((selectedWeapon == 4))
						{
							if ((SCRIPT_PLAYER_SYSTEM.gotShotgun == 1))
							{
								crosshairHUD.sprite = crosshair[2];
								axe.SetActive(false);
								dagger.SetActive(false);
								claymore.SetActive(false);
								pistol.SetActive(false);
								shotgun.SetActive(true);
								superShotgun.SetActive(false);
								smg.SetActive(false);
								minigun.SetActive(false);
								rocketlauncher.SetActive(false);
								wand.SetActive(false);
								dynamite.SetActive(false);
								crossbow.SetActive(false);
								flamethrower.SetActive(false);
								railgun.SetActive(false);
								reactor.SetActive(false);
							}
						}
						else
						{
							if ((selectedWeapon == 5))
							{
								if ((SCRIPT_PLAYER_SYSTEM.gotSuperShotgun == 1))
								{
									crosshairHUD.sprite = crosshair[7];
									axe.SetActive(false);
									dagger.SetActive(false);
									claymore.SetActive(false);
									pistol.SetActive(false);
									shotgun.SetActive(false);
									superShotgun.SetActive(true);
									smg.SetActive(false);
									minigun.SetActive(false);
									rocketlauncher.SetActive(false);
									wand.SetActive(false);
									dynamite.SetActive(false);
									crossbow.SetActive(false);
									flamethrower.SetActive(false);
									railgun.SetActive(false);
									reactor.SetActive(false);
								}
							}
							else
							{
								if ((selectedWeapon == 6))
								{
									if ((SCRIPT_PLAYER_SYSTEM.gotSMG == 1))
									{
										crosshairHUD.sprite = crosshair[4];
										axe.SetActive(false);
										dagger.SetActive(false);
										claymore.SetActive(false);
										pistol.SetActive(false);
										shotgun.SetActive(false);
										superShotgun.SetActive(false);
										smg.SetActive(true);
										minigun.SetActive(false);
										rocketlauncher.SetActive(false);
										wand.SetActive(false);
										dynamite.SetActive(false);
										crossbow.SetActive(false);
										flamethrower.SetActive(false);
										railgun.SetActive(false);
										reactor.SetActive(false);
									}
								}
								else
								{
									if ((selectedWeapon == 7))
									{
										if ((SCRIPT_PLAYER_SYSTEM.gotMinigun == 1))
										{
											crosshairHUD.sprite = crosshair[4];
											axe.SetActive(false);
											dagger.SetActive(false);
											claymore.SetActive(false);
											pistol.SetActive(false);
											shotgun.SetActive(false);
											superShotgun.SetActive(false);
											smg.SetActive(false);
											minigun.SetActive(true);
											rocketlauncher.SetActive(false);
											wand.SetActive(false);
											dynamite.SetActive(false);
											crossbow.SetActive(false);
											flamethrower.SetActive(false);
											railgun.SetActive(false);
											reactor.SetActive(false);
										}
									}
									else
									{
										if ((selectedWeapon == 8))
										{
											if ((SCRIPT_PLAYER_SYSTEM.gotDynamite == 1))
											{
												crosshairHUD.sprite = crosshair[10];
												axe.SetActive(false);
												dagger.SetActive(false);
												claymore.SetActive(false);
												pistol.SetActive(false);
												shotgun.SetActive(false);
												superShotgun.SetActive(false);
												smg.SetActive(false);
												minigun.SetActive(false);
												rocketlauncher.SetActive(false);
												wand.SetActive(false);
												dynamite.SetActive(true);
												crossbow.SetActive(false);
												flamethrower.SetActive(false);
												railgun.SetActive(false);
												reactor.SetActive(false);
											}
										}
										else
										{
											if ((selectedWeapon == 9))
											{
												if ((SCRIPT_PLAYER_SYSTEM.gotRocketLauncher == 1))
												{
													crosshairHUD.sprite = crosshair[11];
													axe.SetActive(false);
													dagger.SetActive(false);
													claymore.SetActive(false);
													pistol.SetActive(false);
													shotgun.SetActive(false);
													superShotgun.SetActive(false);
													smg.SetActive(false);
													minigun.SetActive(false);
													rocketlauncher.SetActive(true);
													wand.SetActive(false);
													dynamite.SetActive(false);
													crossbow.SetActive(false);
													flamethrower.SetActive(false);
													railgun.SetActive(false);
													reactor.SetActive(false);
												}
											}
											else
											{
												if ((selectedWeapon == 10))
												{
													if ((SCRIPT_PLAYER_SYSTEM.gotCrossbow == 1))
													{
														crosshairHUD.sprite = crosshair[6];
														axe.SetActive(false);
														dagger.SetActive(false);
														claymore.SetActive(false);
														pistol.SetActive(false);
														shotgun.SetActive(false);
														superShotgun.SetActive(false);
														smg.SetActive(false);
														minigun.SetActive(false);
														rocketlauncher.SetActive(false);
														wand.SetActive(false);
														dynamite.SetActive(false);
														crossbow.SetActive(true);
														flamethrower.SetActive(false);
														railgun.SetActive(false);
														reactor.SetActive(false);
													}
												}
												else
												{
													// The claymore, like the dagger and axe, has no
													// owned check anywhere in this class, so slot 11 is
													// always selectable.
													if ((selectedWeapon == 11))
													{
														crosshairHUD.sprite = crosshair[9];
														axe.SetActive(false);
														dagger.SetActive(false);
														claymore.SetActive(true);
														pistol.SetActive(false);
														shotgun.SetActive(false);
														superShotgun.SetActive(false);
														smg.SetActive(false);
														minigun.SetActive(false);
														rocketlauncher.SetActive(false);
														wand.SetActive(false);
														dynamite.SetActive(false);
														crossbow.SetActive(false);
														flamethrower.SetActive(false);
														railgun.SetActive(false);
														reactor.SetActive(false);
													}
													else
													{
														if ((selectedWeapon == 12))
														{
															if ((SCRIPT_PLAYER_SYSTEM.gotFlamethrower == 1))
															{
																crosshairHUD.sprite = crosshair[7];
																axe.SetActive(false);
																dagger.SetActive(false);
																claymore.SetActive(false);
																pistol.SetActive(false);
																shotgun.SetActive(false);
																superShotgun.SetActive(false);
																smg.SetActive(false);
																minigun.SetActive(false);
																wand.SetActive(false);
																rocketlauncher.SetActive(false);
																dynamite.SetActive(false);
																crossbow.SetActive(false);
																flamethrower.SetActive(true);
																railgun.SetActive(false);
																reactor.SetActive(false);
															}
														}
														else
														{
															if ((selectedWeapon == 13))
															{
																if ((SCRIPT_PLAYER_SYSTEM.gotRailgun == 1))
																{
																	crosshairHUD.sprite = crosshair[5];
																	axe.SetActive(false);
																	dagger.SetActive(false);
																	claymore.SetActive(false);
																	pistol.SetActive(false);
																	shotgun.SetActive(false);
																	superShotgun.SetActive(false);
																	smg.SetActive(false);
																	minigun.SetActive(false);
																	wand.SetActive(false);
																	rocketlauncher.SetActive(false);
																	dynamite.SetActive(false);
																	crossbow.SetActive(false);
																	flamethrower.SetActive(false);
																	railgun.SetActive(true);
																	reactor.SetActive(false);
																}
															}
															else
															{
																// Slot 14 folds its owned check into the same
																// condition. A loaded value above 14 or below 0
																// falls through every branch and changes nothing.
																if (((selectedWeapon == 14) && (SCRIPT_PLAYER_SYSTEM.gotChainReactor == 1)))
																{
																	crosshairHUD.sprite = crosshair[5];
																	axe.SetActive(false);
																	dagger.SetActive(false);
																	claymore.SetActive(false);
																	pistol.SetActive(false);
																	shotgun.SetActive(false);
																	superShotgun.SetActive(false);
																	smg.SetActive(false);
																	minigun.SetActive(false);
																	wand.SetActive(false);
																	rocketlauncher.SetActive(false);
																	dynamite.SetActive(false);
																	crossbow.SetActive(false);
																	flamethrower.SetActive(false);
																	railgun.SetActive(false);
																	reactor.SetActive(true);
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Runs once per frame. It maintains the bar's visibility timer and the crosshair toggle. It
	/// handles switch input only when no pause, stats, spells, upgrades or roadmap screen is open
	/// and the player is not entering. It then refreshes icon sprites from upgrade levels and icon
	/// visibility from owned flags; those two refreshes run even while input is blocked.
	/// </summary>
	public virtual void Update()
	{
		selectedGun = selectedWeapon;
		// Hide branch: once the timer is at or below zero, it is clamped to 0 and the bar is
		// hidden, and this repeats every idle frame.
		if ((!(visibilityTimer > 0)))
		{
			visibilityTimer = 0;
			weaponBar.SetActive(false);
		}
		// Show branch: the bar stays visible while time remains. Example: after a switch sets 1,
		// at 0.016 s per frame the bar shows for 63 frames. The frame that takes the timer to
		// -0.008 still shows it, and the following frame hides it.
		if ((!(visibilityTimer <= 0)))
		{
			weaponBar.SetActive(true);
			visibilityTimer = (visibilityTimer - UnityEngine.Time.deltaTime);
		}
		// Pref value 0 hides the crosshair and 1 shows it; any other value leaves its enabled
		// state as it was.
		if ((FileBasedPrefs.GetInt("Crosshair") == 0))
		{
			crosshairHUD.enabled = false;
		}
		if ((FileBasedPrefs.GetInt("Crosshair") == 1))
		{
			crosshairHUD.enabled = true;
		}
		if ((((((!SCRIPT_PLAYER_SYSTEM.paused && !SCRIPT_PLAYER_SYSTEM.statsOpened) && !spellsManager.getSpellsOpened()) && !upgradesManager.getUpgradesOpened()) && !roadmapManager.getRoadmapOpened()) && !SCRIPT_PLAYER_SYSTEM.entering))
		{
			if (((hardInput.GetKeyDown("NextWeapon") && !hardInput.GetKey("Use"))))
			{
				// Stepping first matters, because switchWeaponForward returns at once on a usable
				// slot and would otherwise keep the current weapon. Example with only the pistol
				// owned, on slot 2: the index becomes 3, which is unowned, so forward walks 3, 4
				// up to 10 and stops on 11.
				selectedWeapon++;
				switchWeaponForward();
				audioSource.PlayOneShot(weaponSwitchSound);
				visibilityTimer = 1;
				setSelectedWeapon();
			}
			if (((hardInput.GetKeyDown("PreviousWeapon") && !hardInput.GetKey("Use"))))
			{
				// Mirror of the next-weapon path. Example from slot 0 with no extra weapons: the
				// index becomes -1, switchWeaponBackward wraps it to 14, then walks down 14, 13
				// and 12 and stops on 11.
				selectedWeapon--;
				switchWeaponBackward();
				visibilityTimer = 1;
				audioSource.PlayOneShot(weaponSwitchSound);
				setSelectedWeapon();
			}
			// Any direct weapon key going down, with or without Use held, discards flags left from
			// earlier frames, so only this frame's presses are considered.
			if (((((((((((((((hardInput.GetKeyDown("WeaponDagger") || hardInput.GetKeyDown("WeaponAxe")) || hardInput.GetKeyDown("WeaponClaymore")) || hardInput.GetKeyDown("WeaponWand")) || hardInput.GetKeyDown("WeaponPistol")) || hardInput.GetKeyDown("WeaponShotgun")) || hardInput.GetKeyDown("WeaponSSG")) || hardInput.GetKeyDown("WeaponSMG")) || hardInput.GetKeyDown("WeaponMinigun")) || hardInput.GetKeyDown("WeaponDynamite")) || hardInput.GetKeyDown("WeaponRocketLauncher")) || hardInput.GetKeyDown("WeaponCrossbow")) || hardInput.GetKeyDown("WeaponFlamethrower")) || hardInput.GetKeyDown("WeaponLaserRifle")) || hardInput.GetKeyDown("WeaponChainReactor")))
			{
				pickedWeaponToSelect = new bool[15];
			}
			// Dagger, axe and claymore set their flags without an owned check; every other key
			// also needs its owned flag to be 1. Several keys pressed in the same frame set
			// several flags.
			if ((hardInput.GetKeyDown("WeaponDagger") && !hardInput.GetKey("Use")))
			{
				pickedWeaponToSelect[0] = true;
			}
			if ((hardInput.GetKeyDown("WeaponAxe") && !hardInput.GetKey("Use")))
			{
				pickedWeaponToSelect[1] = true;
			}
			// Flag positions follow slot numbers, not the order of these checks: the wand is slot
			// 3 and the pistol slot 2.
			if (((hardInput.GetKeyDown("WeaponWand") && !hardInput.GetKey("Use")) && (SCRIPT_PLAYER_SYSTEM.gotWand == 1)))
			{
				pickedWeaponToSelect[3] = true;
			}
			if (((hardInput.GetKeyDown("WeaponPistol") && !hardInput.GetKey("Use")) && (SCRIPT_PLAYER_SYSTEM.gotPistol == 1)))
			{
				pickedWeaponToSelect[2] = true;
			}
			if (((hardInput.GetKeyDown("WeaponShotgun") && !hardInput.GetKey("Use")) && (SCRIPT_PLAYER_SYSTEM.gotShotgun == 1)))
			{
				pickedWeaponToSelect[4] = true;
			}
			if (((hardInput.GetKeyDown("WeaponSSG") && !hardInput.GetKey("Use")) && (SCRIPT_PLAYER_SYSTEM.gotSuperShotgun == 1)))
			{
				pickedWeaponToSelect[5] = true;
			}
			if (((hardInput.GetKeyDown("WeaponSMG") && !hardInput.GetKey("Use")) && (SCRIPT_PLAYER_SYSTEM.gotSMG == 1)))
			{
				pickedWeaponToSelect[6] = true;
			}
			if (((hardInput.GetKeyDown("WeaponMinigun") && !hardInput.GetKey("Use")) && (SCRIPT_PLAYER_SYSTEM.gotMinigun == 1)))
			{
				pickedWeaponToSelect[7] = true;
			}
			if (((hardInput.GetKeyDown("WeaponDynamite") && !hardInput.GetKey("Use")) && (SCRIPT_PLAYER_SYSTEM.gotDynamite == 1)))
			{
				pickedWeaponToSelect[8] = true;
			}
			if (((hardInput.GetKeyDown("WeaponRocketLauncher") && !hardInput.GetKey("Use")) && (SCRIPT_PLAYER_SYSTEM.gotRocketLauncher == 1)))
			{
				pickedWeaponToSelect[9] = true;
			}
			if (((hardInput.GetKeyDown("WeaponCrossbow") && !hardInput.GetKey("Use")) && (SCRIPT_PLAYER_SYSTEM.gotCrossbow == 1)))
			{
				pickedWeaponToSelect[10] = true;
			}
			if ((hardInput.GetKeyDown("WeaponClaymore") && !hardInput.GetKey("Use")))
			{
				pickedWeaponToSelect[11] = true;
			}
			if (((hardInput.GetKeyDown("WeaponFlamethrower") && !hardInput.GetKey("Use")) && (SCRIPT_PLAYER_SYSTEM.gotFlamethrower == 1)))
			{
				pickedWeaponToSelect[12] = true;
			}
			if (((hardInput.GetKeyDown("WeaponLaserRifle") && !hardInput.GetKey("Use")) && (SCRIPT_PLAYER_SYSTEM.gotRailgun == 1)))
			{
				pickedWeaponToSelect[13] = true;
			}
			if (((hardInput.GetKeyDown("WeaponChainReactor") && !hardInput.GetKey("Use")) && (SCRIPT_PLAYER_SYSTEM.gotChainReactor == 1)))
			{
				pickedWeaponToSelect[14] = true;
			}
			// Same key set as the reset above, so a resolution pass runs only on frames where at
			// least one binding key went down.
			if (((((((((((((((hardInput.GetKeyDown("WeaponDagger") || hardInput.GetKeyDown("WeaponAxe")) || hardInput.GetKeyDown("WeaponWand")) || hardInput.GetKeyDown("WeaponClaymore")) || hardInput.GetKeyDown("WeaponPistol")) || hardInput.GetKeyDown("WeaponShotgun")) || hardInput.GetKeyDown("WeaponSSG")) || hardInput.GetKeyDown("WeaponSMG")) || hardInput.GetKeyDown("WeaponMinigun")) || hardInput.GetKeyDown("WeaponDynamite")) || hardInput.GetKeyDown("WeaponRocketLauncher")) || hardInput.GetKeyDown("WeaponCrossbow")) || hardInput.GetKeyDown("WeaponFlamethrower")) || hardInput.GetKeyDown("WeaponLaserRifle")) || hardInput.GetKeyDown("WeaponChainReactor")))
			{
				// Fresh marks for this pass, so a slot chosen in an earlier frame can be chosen
				// again.
				previouslySelectedWeaponFromBinding = new bool[15];
				PickWeaponFromBinding();
			}
		}
		// Upgrade levels 1 and 2 each pick a fixed sprite. Any other level leaves that icon's
		// current sprite unchanged.
		if ((upgradesManager.getAxeUpgrade() == 1))
		{
			weaponImages[1].sprite = weaponSprites[0];
		}
		if ((upgradesManager.getAxeUpgrade() == 2))
		{
			weaponImages[1].sprite = weaponSprites[1];
		}
		// The staff level drives slot 3's icon, the wand slot. Dagger, axe slot other than by axe
		// level, claymore and chain reactor icons get no other upgrade swap here.
		if ((upgradesManager.getStaffUpgrade() == 1))
		{
			weaponImages[3].sprite = weaponSprites[26];
		}
		if ((upgradesManager.getStaffUpgrade() == 2))
		{
			weaponImages[3].sprite = weaponSprites[25];
		}
		if ((upgradesManager.getPistolUpgrade() == 1))
		{
			weaponImages[2].sprite = weaponSprites[3];
		}
		if ((upgradesManager.getPistolUpgrade() == 2))
		{
			weaponImages[2].sprite = weaponSprites[2];
		}
		if ((upgradesManager.getShotgunUpgrade() == 1))
		{
			weaponImages[4].sprite = weaponSprites[4];
		}
		if ((upgradesManager.getShotgunUpgrade() == 2))
		{
			weaponImages[4].sprite = weaponSprites[5];
		}
		if ((upgradesManager.getSuperShotgunUpgrade() == 1))
		{
			weaponImages[5].sprite = weaponSprites[6];
		}
		if ((upgradesManager.getSuperShotgunUpgrade() == 2))
		{
			weaponImages[5].sprite = weaponSprites[7];
		}
		if ((upgradesManager.getSmgUpgrade() == 1))
		{
			weaponImages[6].sprite = weaponSprites[8];
		}
		if ((upgradesManager.getSmgUpgrade() == 2))
		{
			weaponImages[6].sprite = weaponSprites[9];
		}
		if ((upgradesManager.getMinigunUpgrade() == 1))
		{
			weaponImages[7].sprite = weaponSprites[16];
		}
		if ((upgradesManager.getMinigunUpgrade() == 2))
		{
			weaponImages[7].sprite = weaponSprites[17];
		}
		if ((upgradesManager.getRocketLauncherUpgrade() == 1))
		{
			weaponImages[9].sprite = weaponSprites[10];
		}
		if ((upgradesManager.getRocketLauncherUpgrade() == 2))
		{
			weaponImages[9].sprite = weaponSprites[11];
		}
		if ((upgradesManager.getDynamiteUpgrade() == 1))
		{
			weaponImages[8].sprite = weaponSprites[12];
		}
		if ((upgradesManager.getDynamiteUpgrade() == 2))
		{
			weaponImages[8].sprite = weaponSprites[13];
		}
		if ((upgradesManager.getCrossbowUpgrade() == 1))
		{
			weaponImages[10].sprite = weaponSprites[23];
		}
		if ((upgradesManager.getCrossbowUpgrade() == 2))
		{
			weaponImages[10].sprite = weaponSprites[24];
		}
		if ((upgradesManager.getFlamerUpgrade() == 1))
		{
			weaponImages[12].sprite = weaponSprites[18];
		}
		if ((upgradesManager.getFlamerUpgrade() == 2))
		{
			weaponImages[12].sprite = weaponSprites[19];
		}
		if ((upgradesManager.getLaserUpgrade() == 1))
		{
			weaponImages[13].sprite = weaponSprites[14];
		}
		if ((upgradesManager.getLaserUpgrade() == 2))
		{
			weaponImages[13].sprite = weaponSprites[15];
		}
		// Owned flags control icon visibility every frame; icons for slots 0, 1 and 11 are never
		// hidden here. setSelectedWeapon still recolours hidden icons.
		if ((SCRIPT_PLAYER_SYSTEM.gotWand == 1))
		{
			weaponImages[3].gameObject.SetActive(true);
		}
		else
		{
			weaponImages[3].gameObject.SetActive(false);
		}
		if ((SCRIPT_PLAYER_SYSTEM.gotPistol == 1))
		{
			weaponImages[2].gameObject.SetActive(true);
		}
		else
		{
			weaponImages[2].gameObject.SetActive(false);
		}
		if ((SCRIPT_PLAYER_SYSTEM.gotShotgun == 1))
		{
			weaponImages[4].gameObject.SetActive(true);
		}
		else
		{
			weaponImages[4].gameObject.SetActive(false);
		}
		if ((SCRIPT_PLAYER_SYSTEM.gotSuperShotgun == 1))
		{
			weaponImages[5].gameObject.SetActive(true);
		}
		else
		{
			weaponImages[5].gameObject.SetActive(false);
		}
		if ((SCRIPT_PLAYER_SYSTEM.gotSMG == 1))
		{
			weaponImages[6].gameObject.SetActive(true);
		}
		else
		{
			weaponImages[6].gameObject.SetActive(false);
		}
		if ((SCRIPT_PLAYER_SYSTEM.gotMinigun == 1))
		{
			weaponImages[7].gameObject.SetActive(true);
		}
		else
		{
			weaponImages[7].gameObject.SetActive(false);
		}
		if ((SCRIPT_PLAYER_SYSTEM.gotRocketLauncher == 1))
		{
			weaponImages[9].gameObject.SetActive(true);
		}
		else
		{
			weaponImages[9].gameObject.SetActive(false);
		}
		if ((SCRIPT_PLAYER_SYSTEM.gotDynamite == 1))
		{
			weaponImages[8].gameObject.SetActive(true);
		}
		else
		{
			weaponImages[8].gameObject.SetActive(false);
		}
		if ((SCRIPT_PLAYER_SYSTEM.gotCrossbow == 1))
		{
			weaponImages[10].gameObject.SetActive(true);
		}
		else
		{
			weaponImages[10].gameObject.SetActive(false);
		}
		if ((SCRIPT_PLAYER_SYSTEM.gotFlamethrower == 1))
		{
			weaponImages[12].gameObject.SetActive(true);
		}
		else
		{
			weaponImages[12].gameObject.SetActive(false);
		}
		if ((SCRIPT_PLAYER_SYSTEM.gotRailgun == 1))
		{
			weaponImages[13].gameObject.SetActive(true);
		}
		else
		{
			weaponImages[13].gameObject.SetActive(false);
		}
		if ((SCRIPT_PLAYER_SYSTEM.gotChainReactor == 1))
		{
			weaponImages[14].gameObject.SetActive(true);
		}
		else
		{
			weaponImages[14].gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Resolves queued binding flags into at most one selection by scanning slots upward. The first
	/// flagged slot that is not current and not yet chosen this pass is selected. A flagged slot
	/// equal to the current one is cleared, and the scan restarts from slot 0. Example: on slot 4
	/// with shotgun (4) and SMG (6) pressed together, 4 is cleared and the restart selects 6.
	/// </summary>
	public virtual void PickWeaponFromBinding()
	{
		{
			// The loop reads the field on each step, so it sees SelectWeaponFromBinding's
			// all-false replacement and finds nothing more after a selection.
			for (int slot = 0; slot < 15; ++slot)
			{
				if (pickedWeaponToSelect[slot])
				{
					// The previouslySelectedWeaponFromBinding check keeps a slot from being
					// selected twice within one pass.
					if (((selectedWeapon != slot) && (pickedWeaponToSelect[slot] && !previouslySelectedWeaponFromBinding[slot])))
					{
						previouslySelectedWeaponFromBinding[slot] = true;
						SelectWeaponFromBinding(slot);
					}
					else
					{
						// Pressing only the current weapon's key clears its flag, the restart
						// finds no flags, and nothing plays or changes. Each restart clears one
						// flag first, so the recursion is at most 15 levels deep.
						if (((selectedWeapon == slot) && pickedWeaponToSelect[slot]))
						{
							pickedWeaponToSelect[slot] = false;
							PickWeaponFromBinding();
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Makes wepId current: it records the old slot, shows the bar for one second, plays the switch
	/// sound and applies icons and model through setSelectedWeapon. There is no owned check here,
	/// because the flag setting in Update has already filtered out unowned weapons.
	/// </summary>
	public virtual void SelectWeaponFromBinding(int wepId)
	{
		{
			pickedWeaponToSelect[wepId] = false;
			visibilityTimer = 1;
			// Saved before selectedWeapon changes, so it holds the slot the binding switched away
			// from.
			previouslySelectedWeapon = selectedWeapon;
			selectedWeapon = wepId;
			audioSource.PlayOneShot(weaponSwitchSound);
			setSelectedWeapon();
			// Discarding all remaining flags limits a pass to one selection; without it, the
			// caller's loop could select further flagged slots in the same frame.
			pickedWeaponToSelect = new bool[15];
		}
	}
	
	/// <summary>
	/// Walks selectedWeapon upward until it names a usable slot. Slots 0, 1 and 11 are always
	/// usable; the others are usable when their owned flag is 1, and values above 14 wrap to 0. It
	/// does not step by itself, so callers increment first to move off the current weapon.
	/// Recursion ends after at most one wrap, because slot 0 always returns.
	/// </summary>
	public virtual void switchWeaponForward()
	{
		if ((selectedWeapon == 0))
		{
			return;
		}
		if ((selectedWeapon == 1))
		{
			return;
		}
		if ((selectedWeapon == 2))
		{
			if ((SCRIPT_PLAYER_SYSTEM.gotPistol == 1))
			{
				return;
			}
			selectedWeapon++;
			switchWeaponForward();
		}
		else
		{
			if ((selectedWeapon == 3))
			{
				if ((SCRIPT_PLAYER_SYSTEM.gotWand == 1))
				{
					return;
				}
				selectedWeapon++;
				switchWeaponForward();
			}
			else
			{
				if ((selectedWeapon == 4))
				{
					if ((SCRIPT_PLAYER_SYSTEM.gotShotgun == 1))
					{
						return;
					}
					selectedWeapon++;
					switchWeaponForward();
				}
				else
				{
					if ((selectedWeapon == 5))
					{
						if ((SCRIPT_PLAYER_SYSTEM.gotSuperShotgun == 1))
						{
							return;
						}
						selectedWeapon++;
						switchWeaponForward();
					}
					else
					{
						if ((selectedWeapon == 6))
						{
							if ((SCRIPT_PLAYER_SYSTEM.gotSMG == 1))
							{
								return;
							}
							selectedWeapon++;
							switchWeaponForward();
						}
						else
						{
							if ((selectedWeapon == 7))
							{
								if ((SCRIPT_PLAYER_SYSTEM.gotMinigun == 1))
								{
									return;
								}
								selectedWeapon++;
								switchWeaponForward();
							}
							else
							{
								if ((selectedWeapon == 8))
								{
									if ((SCRIPT_PLAYER_SYSTEM.gotDynamite == 1))
									{
										return;
									}
									selectedWeapon++;
									switchWeaponForward();
								}
								else
								{
									if ((selectedWeapon == 9))
									{
										if ((SCRIPT_PLAYER_SYSTEM.gotRocketLauncher == 1))
										{
											return;
										}
										selectedWeapon++;
										switchWeaponForward();
									}
									else
									{
										if ((selectedWeapon == 10))
										{
											if ((SCRIPT_PLAYER_SYSTEM.gotCrossbow == 1))
											{
												return;
											}
											selectedWeapon++;
											switchWeaponForward();
										}
										else
										{
											// Slot 11 returns unconditionally, so a forward walk
											// starting anywhere from 2 to 10 never passes the
											// claymore.
											if ((selectedWeapon == 11))
											{
												return;
											}
											if ((selectedWeapon == 12))
											{
												if ((SCRIPT_PLAYER_SYSTEM.gotFlamethrower == 1))
												{
													return;
												}
												selectedWeapon++;
												switchWeaponForward();
											}
											else
											{
												if ((selectedWeapon == 13))
												{
													if ((SCRIPT_PLAYER_SYSTEM.gotRailgun == 1))
													{
														return;
													}
													selectedWeapon++;
													switchWeaponForward();
												}
												else
												{
													if ((selectedWeapon == 14))
													{
														if ((SCRIPT_PLAYER_SYSTEM.gotChainReactor == 1))
														{
															return;
														}
														selectedWeapon++;
														switchWeaponForward();
													}
													else
													{
														// Wrap after slot 14, after which the recursion
														// returns at once on slot 0. Example: next weapon on
														// slot 14 makes the index 15, which becomes 0.
														if ((selectedWeapon > 14))
														{
															selectedWeapon = 0;
															switchWeaponForward();
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Downward counterpart of switchWeaponForward: it walks past unowned slots, wraps values below
	/// 0 to 14, and stops on 0 or 11. Example: pressing previous on slot 3 without the wand or
	/// pistol gives 2, which is unowned, then 1, where the walk ends with the axe selected.
	/// </summary>
	public virtual void switchWeaponBackward()
	{
		if ((selectedWeapon == 14))
		{
			if ((SCRIPT_PLAYER_SYSTEM.gotChainReactor == 1))
			{
				return;
			}
			selectedWeapon--;
			switchWeaponBackward();
		}
		else
		{
			if ((selectedWeapon == 13))
			{
				if ((SCRIPT_PLAYER_SYSTEM.gotRailgun == 1))
				{
					return;
				}
				selectedWeapon--;
				switchWeaponBackward();
			}
			else
			{
				if ((selectedWeapon == 12))
				{
					if ((SCRIPT_PLAYER_SYSTEM.gotFlamethrower == 1))
					{
						return;
					}
					selectedWeapon--;
					switchWeaponBackward();
				}
				else
				{
					// This claymore check sits outside the else chain, but it returns, so slot 11
					// still ends the walk.
					if ((selectedWeapon == 11))
					{
						return;
					}
					if ((selectedWeapon == 10))
					{
						if ((SCRIPT_PLAYER_SYSTEM.gotCrossbow == 1))
						{
							return;
						}
						selectedWeapon--;
						switchWeaponBackward();
					}
					else
					{
						if ((selectedWeapon == 9))
						{
							if ((SCRIPT_PLAYER_SYSTEM.gotRocketLauncher == 1))
							{
								return;
							}
							selectedWeapon--;
							switchWeaponBackward();
						}
						else
						{
							if ((selectedWeapon == 8))
							{
								if ((SCRIPT_PLAYER_SYSTEM.gotDynamite == 1))
								{
									return;
								}
								selectedWeapon--;
								switchWeaponBackward();
							}
							else
							{
								if ((selectedWeapon == 7))
								{
									if ((SCRIPT_PLAYER_SYSTEM.gotMinigun == 1))
									{
										return;
									}
									selectedWeapon--;
									switchWeaponBackward();
								}
								else
								{
									if ((selectedWeapon == 6))
									{
										if ((SCRIPT_PLAYER_SYSTEM.gotSMG == 1))
										{
											return;
										}
										selectedWeapon--;
										switchWeaponBackward();
									}
									else
									{
										if ((selectedWeapon == 5))
										{
											if ((SCRIPT_PLAYER_SYSTEM.gotSuperShotgun == 1))
											{
												return;
											}
											selectedWeapon--;
											switchWeaponBackward();
										}
										else
										{
											if ((selectedWeapon == 4))
											{
												if ((SCRIPT_PLAYER_SYSTEM.gotShotgun == 1))
												{
													return;
												}
												selectedWeapon--;
												switchWeaponBackward();
											}
											else
											{
												if ((selectedWeapon == 3))
												{
													if ((SCRIPT_PLAYER_SYSTEM.gotWand == 1))
													{
														return;
													}
													selectedWeapon--;
													switchWeaponBackward();
												}
												else
												{
													if ((selectedWeapon == 2))
													{
														if ((SCRIPT_PLAYER_SYSTEM.gotPistol == 1))
														{
															return;
														}
														selectedWeapon--;
														switchWeaponBackward();
													}
													else
													{
														// Slot 0 ends a downward walk. Slot 1 also reaches
														// this point, matches neither check and stays
														// selected.
														if ((selectedWeapon == 0))
														{
															return;
														}
														// Reached only from slot 0 through Update's
														// decrement. After the wrap, the walk from 14
														// downward stops by slot 11 at the latest.
														if ((selectedWeapon < 0))
														{
															selectedWeapon = 14;
															switchWeaponBackward();
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Reports whether slot i still has ammo, mana or fuel; it is used only for the icon tint.
	/// Slots 4 and 5 share shotgun ammo and 6 and 7 share SMG ammo, while wand slot 3 checks mana
	/// and slot 12 checks fuel. Slots 0, 1 and 11, and any index outside 0 to 14, count as having
	/// ammo.
	/// </summary>
	public virtual bool hasAmmo(int i)
	{
		if (((i == 2) && (SCRIPT_PLAYER_SYSTEM.pistolAmmo <= 0)))
		{
			return false;
		}
		if (((i == 3) && !(SCRIPT_PLAYER_SYSTEM.mana > 0)))
		{
			return false;
		}
		// Example: with shotgunAmmo at 0, both slot 4 and slot 5 report empty.
		if (((i == 4) || (i == 5)))
		{
			if ((SCRIPT_PLAYER_SYSTEM.shotgunAmmo <= 0))
			{
				return false;
			}
		}
		if (((i == 6) || (i == 7)))
		{
			if ((SCRIPT_PLAYER_SYSTEM.smgAmmo <= 0))
			{
				return false;
			}
		}
		if (((i == 8) && (SCRIPT_PLAYER_SYSTEM.dynamiteAmmo <= 0)))
		{
			return false;
		}
		if (((i == 9) && (SCRIPT_PLAYER_SYSTEM.rocketlauncherAmmo <= 0)))
		{
			return false;
		}
		if (((i == 10) && (SCRIPT_PLAYER_SYSTEM.crossbowAmmo <= 0)))
		{
			return false;
		}
		if (((i == 12) && !(SCRIPT_PLAYER_SYSTEM.fuelAmmo > 0)))
		{
			return false;
		}
		if (((i == 13) && (SCRIPT_PLAYER_SYSTEM.railgunAmmo <= 0)))
		{
			return false;
		}
		if (((i == 14) && (SCRIPT_PLAYER_SYSTEM.chainReactorAmmo <= 0)))
		{
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Applies the current selectedWeapon to the HUD and the models. Every bar icon is recoloured
	/// and resized from hasAmmo and the selection, then the same slot-to-model chain as Init
	/// activates the chosen model and crosshair. An unowned slot still gets the selected icon
	/// style, but its model and crosshair stay unchanged.
	/// </summary>
	public virtual void setSelectedWeapon()
	{
		{
			// Loops over every icon, hidden or not, using the array index as the slot number.
			// Indices above 14 in a longer array would be treated as full by hasAmmo.
			for (int i = 0; i < weaponImages.Length; ++i)
			{
				if ((i == selectedWeapon))
				{
					if ((!hasAmmo(i)))
					{
						weaponImages[i].color = EMPTY_COLOR;
						weaponImages[i].GetComponent<UnityEngine.RectTransform>().sizeDelta = new UnityEngine.Vector2(SELECTED_SIZE, SELECTED_SIZE);
					}
					else
					{
						weaponImages[i].color = ORG_COLOR;
						weaponImages[i].GetComponent<UnityEngine.RectTransform>().sizeDelta = new UnityEngine.Vector2(SELECTED_SIZE, SELECTED_SIZE);
					}
					// Moving the selected icon to the end of its parent's children makes UI draw
					// it after its siblings, so the enlarged icon sits on top of its neighbours.
					weaponImages[i].transform.SetAsLastSibling();
				}
				else
				{
					// Unselected icons are drawn at ORG_SIZE, with EMPTY_COLOR if empty and
					// REST_COLOR otherwise. With the defaults, the selected icon is 90 by 90 and
					// the others 70 by 70.
					if ((!hasAmmo(i)))
					{
						weaponImages[i].color = EMPTY_COLOR;
						weaponImages[i].GetComponent<UnityEngine.RectTransform>().sizeDelta = new UnityEngine.Vector2(ORG_SIZE, ORG_SIZE);
					}
					else
					{
						weaponImages[i].color = REST_COLOR;
						weaponImages[i].GetComponent<UnityEngine.RectTransform>().sizeDelta = new UnityEngine.Vector2(ORG_SIZE, ORG_SIZE);
					}
				}
			}
		}
		// Same branch layout and crosshair indices as Init; keep both in step when adding or
		// reordering a slot.
		if ((selectedWeapon == 0))
		{
			crosshairHUD.sprite = crosshair[9];
			axe.SetActive(false);
			dagger.SetActive(true);
			claymore.SetActive(false);
			pistol.SetActive(false);
			shotgun.SetActive(false);
			superShotgun.SetActive(false);
			smg.SetActive(false);
			minigun.SetActive(false);
			rocketlauncher.SetActive(false);
			wand.SetActive(false);
			dynamite.SetActive(false);
			crossbow.SetActive(false);
			flamethrower.SetActive(false);
			railgun.SetActive(false);
			reactor.SetActive(false);
		}
		else
		{
			if ((selectedWeapon == 1))
			{
				crosshairHUD.sprite = crosshair[9];
				axe.SetActive(true);
				dagger.SetActive(false);
				claymore.SetActive(false);
				pistol.SetActive(false);
				shotgun.SetActive(false);
				superShotgun.SetActive(false);
				smg.SetActive(false);
				minigun.SetActive(false);
				rocketlauncher.SetActive(false);
				wand.SetActive(false);
				dynamite.SetActive(false);
				crossbow.SetActive(false);
				flamethrower.SetActive(false);
				railgun.SetActive(false);
				reactor.SetActive(false);
			}
			else
			{
				if ((selectedWeapon == 2))
				{
					if ((SCRIPT_PLAYER_SYSTEM.gotPistol == 1))
					{
						crosshairHUD.sprite = crosshair[0];
						axe.SetActive(false);
						dagger.SetActive(false);
						claymore.SetActive(false);
						pistol.SetActive(true);
						shotgun.SetActive(false);
						superShotgun.SetActive(false);
						smg.SetActive(false);
						minigun.SetActive(false);
						rocketlauncher.SetActive(false);
						wand.SetActive(false);
						dynamite.SetActive(false);
						crossbow.SetActive(false);
						flamethrower.SetActive(false);
						railgun.SetActive(false);
						reactor.SetActive(false);
					}
				}
				else
				{
					if ((selectedWeapon == 3))
					{
						if ((SCRIPT_PLAYER_SYSTEM.gotWand == 1))
						{
							crosshairHUD.sprite = crosshair[1];
							axe.SetActive(false);
							dagger.SetActive(false);
							claymore.SetActive(false);
							pistol.SetActive(false);
							shotgun.SetActive(false);
							superShotgun.SetActive(false);
							smg.SetActive(false);
							minigun.SetActive(false);
							rocketlauncher.SetActive(false);
							wand.SetActive(true);
							dynamite.SetActive(false);
							crossbow.SetActive(false);
							flamethrower.SetActive(false);
							railgun.SetActive(false);
							reactor.SetActive(false);
						}
					}
					else
					{
						if ((selectedWeapon == 4))
						{
							if ((SCRIPT_PLAYER_SYSTEM.gotShotgun == 1))
							{
								crosshairHUD.sprite = crosshair[2];
								axe.SetActive(false);
								dagger.SetActive(false);
								claymore.SetActive(false);
								pistol.SetActive(false);
								shotgun.SetActive(true);
								superShotgun.SetActive(false);
								smg.SetActive(false);
								minigun.SetActive(false);
								rocketlauncher.SetActive(false);
								wand.SetActive(false);
								dynamite.SetActive(false);
								crossbow.SetActive(false);
								flamethrower.SetActive(false);
								railgun.SetActive(false);
								reactor.SetActive(false);
							}
						}
						else
						{
							if ((selectedWeapon == 5))
							{
								if ((SCRIPT_PLAYER_SYSTEM.gotSuperShotgun == 1))
								{
									crosshairHUD.sprite = crosshair[7];
									axe.SetActive(false);
									dagger.SetActive(false);
									claymore.SetActive(false);
									pistol.SetActive(false);
									shotgun.SetActive(false);
									superShotgun.SetActive(true);
									smg.SetActive(false);
									minigun.SetActive(false);
									rocketlauncher.SetActive(false);
									wand.SetActive(false);
									dynamite.SetActive(false);
									crossbow.SetActive(false);
									flamethrower.SetActive(false);
									railgun.SetActive(false);
									reactor.SetActive(false);
								}
							}
							else
							{
								if ((selectedWeapon == 6))
								{
									if ((SCRIPT_PLAYER_SYSTEM.gotSMG == 1))
									{
										crosshairHUD.sprite = crosshair[4];
										axe.SetActive(false);
										dagger.SetActive(false);
										claymore.SetActive(false);
										pistol.SetActive(false);
										shotgun.SetActive(false);
										superShotgun.SetActive(false);
										smg.SetActive(true);
										minigun.SetActive(false);
										rocketlauncher.SetActive(false);
										wand.SetActive(false);
										dynamite.SetActive(false);
										crossbow.SetActive(false);
										flamethrower.SetActive(false);
										railgun.SetActive(false);
										reactor.SetActive(false);
									}
								}
								else
								{
									if ((selectedWeapon == 7))
									{
										if ((SCRIPT_PLAYER_SYSTEM.gotMinigun == 1))
										{
											crosshairHUD.sprite = crosshair[4];
											axe.SetActive(false);
											dagger.SetActive(false);
											claymore.SetActive(false);
											pistol.SetActive(false);
											shotgun.SetActive(false);
											superShotgun.SetActive(false);
											smg.SetActive(false);
											minigun.SetActive(true);
											rocketlauncher.SetActive(false);
											wand.SetActive(false);
											dynamite.SetActive(false);
											crossbow.SetActive(false);
											flamethrower.SetActive(false);
											railgun.SetActive(false);
											reactor.SetActive(false);
										}
									}
									else
									{
										if ((selectedWeapon == 8))
										{
											if ((SCRIPT_PLAYER_SYSTEM.gotDynamite == 1))
											{
												crosshairHUD.sprite = crosshair[10];
												axe.SetActive(false);
												dagger.SetActive(false);
												claymore.SetActive(false);
												pistol.SetActive(false);
												shotgun.SetActive(false);
												superShotgun.SetActive(false);
												smg.SetActive(false);
												minigun.SetActive(false);
												rocketlauncher.SetActive(false);
												wand.SetActive(false);
												dynamite.SetActive(true);
												crossbow.SetActive(false);
												flamethrower.SetActive(false);
												railgun.SetActive(false);
												reactor.SetActive(false);
											}
										}
										else
										{
											if ((selectedWeapon == 9))
											{
												if ((SCRIPT_PLAYER_SYSTEM.gotRocketLauncher == 1))
												{
													crosshairHUD.sprite = crosshair[11];
													axe.SetActive(false);
													dagger.SetActive(false);
													claymore.SetActive(false);
													pistol.SetActive(false);
													shotgun.SetActive(false);
													superShotgun.SetActive(false);
													smg.SetActive(false);
													minigun.SetActive(false);
													rocketlauncher.SetActive(true);
													wand.SetActive(false);
													dynamite.SetActive(false);
													crossbow.SetActive(false);
													flamethrower.SetActive(false);
													railgun.SetActive(false);
													reactor.SetActive(false);
												}
											}
											else
											{
												if ((selectedWeapon == 10))
												{
													if ((SCRIPT_PLAYER_SYSTEM.gotCrossbow == 1))
													{
														crosshairHUD.sprite = crosshair[6];
														axe.SetActive(false);
														dagger.SetActive(false);
														claymore.SetActive(false);
														pistol.SetActive(false);
														shotgun.SetActive(false);
														superShotgun.SetActive(false);
														smg.SetActive(false);
														minigun.SetActive(false);
														rocketlauncher.SetActive(false);
														wand.SetActive(false);
														dynamite.SetActive(false);
														crossbow.SetActive(true);
														flamethrower.SetActive(false);
														railgun.SetActive(false);
														reactor.SetActive(false);
													}
												}
												else
												{
													if ((selectedWeapon == 11))
													{
														crosshairHUD.sprite = crosshair[9];
														axe.SetActive(false);
														dagger.SetActive(false);
														claymore.SetActive(true);
														pistol.SetActive(false);
														shotgun.SetActive(false);
														superShotgun.SetActive(false);
														smg.SetActive(false);
														minigun.SetActive(false);
														rocketlauncher.SetActive(false);
														wand.SetActive(false);
														dynamite.SetActive(false);
														crossbow.SetActive(false);
														flamethrower.SetActive(false);
														railgun.SetActive(false);
														reactor.SetActive(false);
													}
													else
													{
														if ((selectedWeapon == 12))
														{
															if ((SCRIPT_PLAYER_SYSTEM.gotFlamethrower == 1))
															{
																crosshairHUD.sprite = crosshair[7];
																axe.SetActive(false);
																dagger.SetActive(false);
																claymore.SetActive(false);
																pistol.SetActive(false);
																shotgun.SetActive(false);
																superShotgun.SetActive(false);
																smg.SetActive(false);
																minigun.SetActive(false);
																wand.SetActive(false);
																rocketlauncher.SetActive(false);
																dynamite.SetActive(false);
																crossbow.SetActive(false);
																flamethrower.SetActive(true);
																railgun.SetActive(false);
																reactor.SetActive(false);
															}
														}
														else
														{
															if ((selectedWeapon == 13))
															{
																if ((SCRIPT_PLAYER_SYSTEM.gotRailgun == 1))
																{
																	crosshairHUD.sprite = crosshair[5];
																	axe.SetActive(false);
																	dagger.SetActive(false);
																	claymore.SetActive(false);
																	pistol.SetActive(false);
																	shotgun.SetActive(false);
																	superShotgun.SetActive(false);
																	smg.SetActive(false);
																	minigun.SetActive(false);
																	wand.SetActive(false);
																	rocketlauncher.SetActive(false);
																	dynamite.SetActive(false);
																	crossbow.SetActive(false);
																	flamethrower.SetActive(false);
																	railgun.SetActive(true);
																	reactor.SetActive(false);
																}
															}
															else
															{
																if (((selectedWeapon == 14) && (SCRIPT_PLAYER_SYSTEM.gotChainReactor == 1)))
																{
																	crosshairHUD.sprite = crosshair[5];
																	axe.SetActive(false);
																	dagger.SetActive(false);
																	claymore.SetActive(false);
																	pistol.SetActive(false);
																	shotgun.SetActive(false);
																	superShotgun.SetActive(false);
																	smg.SetActive(false);
																	minigun.SetActive(false);
																	wand.SetActive(false);
																	rocketlauncher.SetActive(false);
																	dynamite.SetActive(false);
																	crossbow.SetActive(false);
																	flamethrower.SetActive(false);
																	railgun.SetActive(false);
																	reactor.SetActive(true);
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Checks the current slot without stepping. An owned slot stays selected, while an unowned one
	/// advances to the next usable slot, wrapping past 14 to 0. No sound plays and the bar timer is
	/// not set.
	/// </summary>
	public virtual void findNextWeapon()
	{
		switchWeaponForward();
		setSelectedWeapon();
	}
	
	/// <summary>
	/// Selects the given slot directly, with no ownership or range check and no sound. For slots
	/// with owned flags, the flag must already be 1; otherwise the icon shows as selected while the
	/// model and crosshair stay as before. A value outside 0 to 14 changes no model.
	/// </summary>
	public virtual void pickupWeapon(int weapon)
	{
		selectedWeapon = weapon;
		setSelectedWeapon();
	}
}
