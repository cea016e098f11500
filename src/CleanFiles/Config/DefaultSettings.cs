/*
 * Supplies a built-in configuration as one JSON string, shaped to match the JSONConfig, Data and
 * Folder classes in this namespace. The root has a Client section and a Server section. Each
 * section holds a Files array of names and a Folders array whose entries pair a FolderName with a
 * Data object that again holds Files. Nothing is read from disk or cached here: the method returns
 * the same constant text on every call, and turning it into objects is left to the caller.
 */
namespace CleanFiles.Config
{
    /// <summary>
    /// Holds no fields and keeps no state, and its one declared member is static, so it is used
    /// through the type name and needs no instance.
    /// </summary>
    public class DefaultSettings
    {
        /// <summary>
        /// The returned document lists nine names and one folder, ressystem, under Client, and two
        /// names and ten folders under Server: Account, AccountLog, Character, GameLog,
        /// WorldManager and Zone0 to Zone4. The same name can appear under several scopes, for
        /// example Zone.exe in each Zone folder, and CleanLogs.exe and Configuration.json in both
        /// top-level Files lists. No nested Data object has a Folders key. When Newtonsoft.Json
        /// fills these classes, each nested Data therefore keeps the empty Folders list from its
        /// field initializer, and the tree stops one level below each section.
        /// </summary>
        public static string GetDefaultSettings()
        {
            // In a verbatim string each doubled quote stands for one quote, and the tabs and line
            // breaks are part of the text. JSON ignores whitespace between tokens, so the uneven
            // indentation does not change the parsed result. Any edit must stay valid JSON, with
            // commas between array elements and objects, and keys that match the JsonProperty
            // names Client, Server, Files, Folders, FolderName and Data. A folder can gain
            // subfolders by adding a Folders array inside its Data, because Data declares that
            // key.
            return @"				{
					""Client"":
					{
					    ""Files"":
					    [
					        ""CleanLogs.exe"",
					        ""Configuration.json"",
					        ""BugTrap.dll"",
				            ""d3dx9_25.dll"",
				            ""dbghelp.dll"",
				            ""Default.conf"",
				            ""Fiesta.bin"",
				            ""mss32.dll"",
				            ""steam_api.dll""
				        ],
				        ""Folders"":
				        [
				            {
				                ""FolderName"": ""ressystem"",
								""Data"":								{
									""Files"":
									[
									    ""AbState.shn"",
									    ""AbStateMsg.shn"",
									    ""AbStateView.shn"",
									    ""ActionEffectInfo.shn"",
									    ""ActionEffectItem.shn"",
									    ""ActionViewInfo.shn"",
									    ""ActiveSkill.shn"",
									    ""ActiveSkillGroup.shn"",
									    ""ActiveSkillView.shn"",
									    ""AttendReward.shn"",
									    ""BadNameFilter.shn"",
									    ""BasicInfoFind.shn"",
									    ""BasicInfoFindUI.shn"",
									    ""BasicInfoFindWord.shn"",
									    ""BasicInfoHelp.shn"",
									    ""BasicInfoLink.shn"",
									    ""BasicInfoTip.shn"",
									    ""BasicInfoTipCycle.shn"",
									    ""BasicInfoTitle.shn"",
									    ""BelongTypeInfo.shn"",
									    ""BRAccUpgradeInfo.shn"",
									    ""CharacterTitleData.shn"",
									    ""CharacterTitleStateView.shn"",
									    ""ChargedDeletableBuff.shn"",
									    ""ChargedEffect.shn"",
									    ""ChargedIconItem.shn"",
									    ""ChargedMessageItem.shn"",
									    ""ChatColor.shn"",
									    ""ChrBasicEquip.shn"",
									    ""ChrCreateEquip.shn"",
									    ""ClassName.shn"",
									    ""CollectCard.shn"",
									    ""CollectCardGroupDesc.shn"",
									    ""CollectCardReward.shn"",
									    ""CollectCardTitle.shn"",
									    ""CollectCardView.shn"",
									    ""ColorInfo.shn"",
									    ""DamageEffect.shn"",
									    ""DamageSoundInfo.shn"",
									    ""DiceDividind.shn"",
									    ""EffectViewInfo.shn"",
									    ""FaceCutMsg.shn"",
									    ""FaceInfo.shn"",
									    ""FontSet.shn"",
									    ""Gather.shn"",
									    ""GBDiceDividind.shn"",
									    ""GBHouse.shn"",
									    ""GradeItemOption.shn"",
									    ""GTIView.shn"",
									    ""GuildTournamentRequire.shn"",
									    ""GuildTournamentSkill.shn"",
									    ""GuildTournamentSkillDesc.shn"",
									    ""HairColorInfo.shn"",
									    ""HairInfo.shn"",
									    ""ItemAction.shn"",
									    ""ItemActionCondition.shn"",
									    ""ItemActionEffect.shn"",
									    ""ItemActionEffectDesc.shn"",
									    ""ItemDismantle.shn"",
									    ""ItemInfo.shn"",
									    ""ItemMix.shn"",
									    ""ItemMoney.shn"",
									    ""ItemShopView.shn"",
									    ""ItemViewDummy.shn"",
									    ""ItemViewEquipTypeInfo.shn"",
									    ""ItemViewInfo.shn"",
									    ""KingdomQuestDesc.shn"",
									    ""KQIsVote.shn"",
									    ""KQTeam.shn"",
									    ""KQVoteDesc.shn"",
									    ""KQVoteMajorityRate.shn"",
									    ""MapInfo.shn"",
									    ""MapLinkPoint.shn"",
									    ""MapViewInfo.shn"",
									    ""MapWayPoint.shn"",
									    ""MarketSearchInfo.shn"",
									    ""MHEmotion.shn"",
									    ""MiniHouse.shn"",
									    ""MiniHouseEndure.shn"",
									    ""MiniHouseFurniture.shn"",
									    ""MiniHouseFurnitureObjEffect.shn"",
									    ""MiniHouseObjAni.shn"",
									    ""MinimonAutoUseItem.shn"",
									    ""MinimonInfo.shn"",
									    ""MobConditionView.shn"",
									    ""MobCoordinate.shn"",
									    ""MobInfo.shn"",
									    ""MobKillAnnounceText.shn"",
									    ""MobNoFadeIn.shn"",
									    ""MobRandomIdleAni.shn"",
									    ""MobViewInfo.shn"",
									    ""MoverAbility.shn"",
									    ""MoverHG.shn"",
									    ""MoverItem.shn"",
									    ""MoverMain.shn"",
									    ""MoverSlotCharAni.shn"",
									    ""MoverSlotView.shn"",
									    ""MoverUpgradeEffect.shn"",
									    ""MoverUseSkill.shn"",
									    ""MoverView.shn"",
									    ""NpcDialogData.shn"",
									    ""NPCViewInfo.shn"",
									    ""PassiveSkill.shn"",
									    ""PassiveSkillView.shn"",
									    ""Produce.shn"",
									    ""ProduceView.shn"",
									    ""PupMain.shn"",
									    ""PupView.shn"",
									    ""QuestData.shn"",
									    ""QuestDialog.shn"",
									    ""RaceNameInfo.shn"",
									    ""Riding.shn"",
									    ""ScriptMsg.shn"",
									    ""SetEffect.shn"",
									    ""SetItemName.shn"",
									    ""SingleData.shn"",
									    ""SlanderFilter.shn"",
									    ""SubAbState.shn"",
									    ""TermExtendMatch.shn"",
									    ""TermExtendMatchGroupDesc.shn"",
									    ""TextData.shn"",
									    ""TextData2.shn"",
									    ""TextData3.shn"",
									    ""TownPortal.shn"",
									    ""UpEffect.shn"",
									    ""UpgradeInfo.shn"",
									    ""UseClassTypeInfo.shn"",
									    ""WeaponAttrib.shn"",
									    ""WeaponTitleData.shn"",
									    ""WorldMapAvatarInfo.shn"",
									    ""blist.shd"",
									    ""FinQuest.nif"",
									    ""font.ini"",
									    ""FPLIST.ons"",
									    ""GetQuest.nif"",
									    ""GetQuestLowLevel.nif"",
									    ""IngQuest.nif"",
									    ""Jump.nif"",
									    ""KeyMapping.mco"",
									    ""npcdlg.dat"",
									    ""npcdlgbox.dat"",
									    ""npctext.dat"",
									    ""npctextbox.dat"",
									    ""Option.mco"",
									    ""OptionSound.mco"",
									    ""SOrder.sdf"",
									    ""WCInfo.hsb""
									]
								}
				            }
				        ]
				    },
				    ""Server"":
				    {
				        ""Files"":
				        [
				            ""CleanLogs.exe"",
				            ""Configuration.json""
				        ],
				        ""Folders"":
				        [
				            {
				                ""FolderName"": ""Account"",
								""Data"":								{
									""Files"":
									[
									    ""Account.exe"",
									    ""DataServerInfo_Account.txt""
									]
								}
				            },
				            {
				                ""FolderName"": ""AccountLog"",
								""Data"":								{
									""Files"":
									[
									    ""AccountLog.exe"",
									    ""DataServerInfo_AccountLog.txt""
									]
								}
							},
				            {
				                ""FolderName"": ""Character"",
								""Data"":								{
									""Files"":
									[
									    ""Character.exe"",
									    ""DataServerInfo_Character.txt""
									]
								}
				            },
				            {
				                ""FolderName"": ""GameLog"",
								""Data"":								{
									""Files"":
									[
									    ""GameLog.exe"",
									    ""DataServerInfo_GameLog.txt""
									]
								}
				            },
				            {
				                ""FolderName"": ""WorldManager"",
								""Data"":								{
									""Files"":
									[
									    ""WorldManager.exe"",
									    ""WMServerInfo.txt""
									]
								}
				            },
				            {
				                ""FolderName"": ""Zone0"",
								""Data"":								{
									""Files"":
									[
									    ""Zone.exe""
									]
								}
				            },
				            {
				                ""FolderName"": ""Zone1"",
								""Data"":								{
									""Files"":
									[
									    ""Zone.exe""
									]
								}
				            },
				            {
				                ""FolderName"": ""Zone2"",
								""Data"":								{
									""Files"":
									[
									    ""Zone.exe""
									]
								}
				            },
				            {
				                ""FolderName"": ""Zone3"",
								""Data"":								{
									""Files"":
									[
									    ""Zone.exe""
									]
								}
				            },
				            {
				                ""FolderName"": ""Zone4"",
								""Data"":								{
									""Files"":
									[
									    ""Zone.exe""
									]
								}
				            }
				        ]
				    }
				}";
        }
    }
}
