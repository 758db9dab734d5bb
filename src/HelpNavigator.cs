/*
 * Runs a help dialog as a small page browser. Step 0 is a scrollable index of icon buttons, each
 * carrying a parametr value that is a step id, and every other step is a topic page. StateByStep
 * turns a step id into a markup string, and dlg renders it through SetHtmlContent. Visited steps
 * are kept on a stack of HistoryEntry records together with scroll offsets, so the index scroll
 * position can be put back when returning to it. nextInformationAccoountState is the forward move:
 * it saves the index scroll, pushes the target, renders it and chooses the dialog buttons.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using UnityEngine;
using DateTime = System.DateTime;
using Debug = UnityEngine.Debug;
using IxtaFen;

#pragma warning disable 0168
#pragma warning disable 0219

partial class HelpNavigator
{
	/// <summary>
	/// The step being shown, where 0 is the index page.
	/// </summary>
	int currentStep;
	/// <summary>
	/// Set only in the constructor to the starting step. Navigation compares each target against it
	/// to choose between the two button layouts.
	/// </summary>
	int nextStep; 
	/// <summary>
	/// Dialog whose content and buttons are replaced. It must be non-null before
	/// nextInformationAccoountState runs, since that method dereferences it unconditionally.
	/// </summary>
	DialogController dlg;
	
	/// <summary>
	/// One history record: a step and the scroll offset to restore for it.
	/// </summary>
	private class HistoryEntry
	{
		internal int Step;
		internal Vector2 ScrollPosition;
		internal HistoryEntry(int step,Vector2 pos)
		{
			this.Step = step;
			this.ScrollPosition = pos;
		}
		
	}
	
	/// <summary>
	/// The top entry is the page on screen. The constructor seeds it, so it starts with one entry.
	/// </summary>
	Stack<HistoryEntry> stackStep= new Stack<HistoryEntry>() ;

	/// <summary>
	/// Receives the caller's scroll position just before Back is invoked from
	/// nextInformationAccoountState.
	/// </summary>
	Vector2 currentScrollPosition=new Vector2();
	
	internal HelpNavigator (int _step)
	{			
		// Both fields start equal, so a later call targeting this same step takes the More_Help
		// branch, unless that step is 0.
		nextStep=currentStep=_step;
		InitHtmlObjects();
		// The first entry starts at a zero offset, and its ScrollPosition is overwritten when
		// leaving the index.
		stackStep.Push(new HistoryEntry(_step,new Vector2()));
	}
	
	private void nextInformationAccoountState(int st,Vector2 sc)
	{
		// Never changed afterwards, so every pushed entry starts at offset (0,0).
		Vector2 currentPos=new Vector2();
		// Only when leaving the index is the scroll offset captured. It comes from the first tag
		// named "scroll" that has scrollInfo, and the loop breaks after storing it into the
		// current top entry.
		if(currentStep==0)
		{	
			
			List<MarkupTag> tegs=dlg.GetDialog().HTMLContent.GetTegList();
			foreach(MarkupTag item in tegs)
			{
				if(item.name=="scroll")
				{
					if(item.scrollInfo!=null)
					if(stackStep.ToArray().Length>0)
					{
						stackStep.Peek().ScrollPosition=item.scrollInfo._scrollPosition;
						break;
					}
				}
			}
		}	
		// Push before rendering so that the top of the stack always matches the content set on the
		// next line.
		stackStep.Push(new HistoryEntry(st,currentPos));
		dlg.SetHtmlContent(StateByStep(st),null);
		currentStep=st;
		// Example: with a navigator built with step 7, a call with st 7 shows More_Help and Back,
		// while st 3 or st 0 sets only Back and calls Back(null,null) straight away. A navigator
		// built with step 0 always takes this branch.
		if(st!=nextStep||st==0)
		{
			currentScrollPosition=sc;
			dlg.setButtons(new System.Collections.ArrayList(){DialogButton.Back});
			Back(null,null);
		}
		else
		{
			dlg.setButtons(new System.Collections.ArrayList(){DialogButton.More_Help,DialogButton.Back});
		}
	}
	
	
	/// <summary>
	/// Maps a step id to dialog markup. Ids with no case fall to the default page.
	/// </summary>
	string StateByStep(int _step)
	{
		switch(_step)
		{
		case 0:
			// The index page has eight rows at height=50% each, so it is taller than the view. It
			// is wrapped in the tag named scroll that nextInformationAccoountState searches for.
			// Each row holds four buttons, and every parametr used here has its own non-empty case
			// below.
			return "<s name=scroll;><v>\r\n"+
				"   <h height=50%;>\r\n"+
				"      <v>\r\n"+
				"      <b width=24%;height=28%; style = ButtonHtmlHelp; parametr=1; icon=ib_place;>\r\n"+ 
				"      <p space=4%>\r\n"+
				"         <t text=[loc:1414]> \r\n"+
				"         <f>\r\n"+
				"        </v><v>\r\n"+
				"      <b width=24%;height=28%; style = ButtonHtmlHelp; parametr=2; icon=ib_help;>\r\n"+ 
				"      <p space=4%>\r\n"+
				"         <t text=[loc:1415]> \r\n"+
				"         <f>\r\n"+
				"        </v><v>\r\n"+
				"      <b width=24%;height=28%; style = ButtonHtmlHelp; parametr=3; icon=ib_shr_find;>\r\n"+ 
				"      <p space=4%>\r\n"+
				"         <t text=[loc:1416]> \r\n"+
				"         <f>\r\n"+
				"        </v><v>\r\n"+
				"      <b width=24%;height=28%; style = ButtonHtmlHelp; parametr=4; icon=ib_gold;>\r\n"+
				"      <p space=4%>\r\n"+
				"         <t text=[loc:1417]> \r\n"+ 
				"         <f>\r\n"+
				"        </v>\r\n"+
				"      </h>\r\n"+
				"      \r\n"+
				"      <h height=50%;>\r\n"+
				"         <v>\r\n"+
				"         <b width=24%;height=28%; style = ButtonHtmlHelp; parametr=5; icon=ib_token;>\r\n"+ 
				"         <p space=4%>\r\n"+
				"         <t text=[loc:1418]> \r\n"+
				"         <f>\r\n"+
				"        </v><v>\r\n"+
				"         <b width=24%;height=28%; style = ButtonHtmlHelp; parametr=6; icon=ib_level;>\r\n"+ 
				"         <p space=4%>\r\n"+
				"         <t text=[loc:1419]> \r\n"+
				"         <f>\r\n"+
				"         </v><v>\r\n"+
				"         <b width=24%;height=28%; style = ButtonHtmlHelp; parametr=7; icon=ib_energy;>\r\n"+ 
				"         <p space=4%>\r\n"+
				"         <t text=[loc:1420]> \r\n"+
				"         <f>\r\n"+
				"        </v><v>\r\n"+
				"         <b width=24%;height=28%; style = ButtonHtmlHelp; parametr=8; icon=ib_skill;>\r\n"+ 
				"         <p space=4%>\r\n"+
				"         <t text=[loc:1421]> \r\n"+
				"         <f>\r\n"+
				"        </v>\r\n"+
				"      </h>\r\n"+
				"      <h height=50%;>\r\n"+
				"         <v>\r\n"+
				"         <b width=24%;height=28%; style = ButtonHtmlHelp; parametr=25; icon=ib_village;>\r\n"+ 
				"         <p space=4%>\r\n"+
				"         <t text=[loc:1422]> \r\n"+
				"         <f>\r\n"+
				"        </v><v>\r\n"+
				"         <b width=24%;height=28%; style = ButtonHtmlHelp; parametr=165; icon=ib_cave;>\r\n"+ 
				"         <p space=4%>\r\n"+
				"         <t text=[loc:1423]> \r\n"+
				"         <f>\r\n"+
				"        </v><v>\r\n"+
				"         <b width=24%;height=28%; style = ButtonHtmlHelp; parametr=125; icon=ib_dealer;>\r\n"+ 
				"         <p space=4%>\r\n"+
				"         <t text=[loc:1424]> \r\n"+
				"         <f>\r\n"+
				"        </v><v>\r\n"+
				"         <b width=24%;height=28%; style = ButtonHtmlHelp; parametr=105; icon=ib_guard_ico;>\r\n"+ 
				"         <p space=4%>\r\n"+
				"         <t text=[loc:1425]> \r\n"+
				"         <f>\r\n"+
				"        </v>\r\n"+
				"      </h>\r\n"+
				"       <h height=50%;>\r\n"+
				"         <v>\r\n"+
				"         <b width=24%;height=28%; style = ButtonHtmlHelp; parametr=20; icon=ib_arena;>\r\n"+ 
				"         <p space=4%>\r\n"+
				"         <t text=[loc:1426]> \r\n"+
				"         <f>\r\n"+
				"        </v><v>\r\n"+
				"         <b width=24%;height=28%; style = ButtonHtmlHelp; parametr=9; icon=ib_fight;>\r\n"+ 
				"         <p space=4%>\r\n"+
				"         <t text=[loc:1427]> \r\n"+
				"         <f>\r\n"+
				"        </v><v>\r\n"+
				"         <b width=24%;height=28%; style = ButtonHtmlHelp; parametr=90; icon=ib_tavern;>\r\n"+ 
				"         <p space=4%>\r\n"+
				"         <t text=[loc:1428]> \r\n"+
				"         <f>\r\n"+
				"        </v><v>\r\n"+ 
				"         <b width=24%;height=28%; style = ButtonHtmlHelp; parametr=95; icon=ib_merchshop;>\r\n"+ 
				"         <p space=4%>\r\n"+
				"         <t text=[loc:1429]> \r\n"+
				"         <f>\r\n"+
				"        </v>\r\n"+
				"      </h>\r\n"+
				"       <h height=50%;>\r\n"+
				"         <v>\r\n"+
				"         <b width=24%;height=28%; style = ButtonHtmlHelp; parametr=115; icon=ib_upd_3;>\r\n"+ 
				"         <p space=4%>\r\n"+
				"         <t text=[loc:1430]> \r\n"+
				"         <f>\r\n"+
				"        </v><v>\r\n"+
				"         <b width=24%;height=28%; style = ButtonHtmlHelp; parametr=210; icon=ib_guard;>\r\n"+ 
				"         <p space=4%>\r\n"+
				"         <t text=[loc:1431]> \r\n"+
				"         <f>\r\n"+
				"        </v><v>\r\n"+
				"         <b width=24%;height=28%; style = ButtonHtmlHelp; parametr=190; icon=ib_inquest;>\r\n"+ 
				"         <p space=4%>\r\n"+
				"         <t text=[loc:1432]> \r\n"+
				"         <f>\r\n"+
				"        </v><v>\r\n"+
				"         <b width=24%;height=28%; style = ButtonHtmlHelp; parametr=160; icon=ib_shr_cave;>\r\n"+ 
				"         <p space=4%>\r\n"+
				"         <t text=[loc:1433]> \r\n"+
				"         <f>\r\n"+
				"        </v>\r\n"+
				"      </h>\r\n"+
				"<h height=50%;>\r\n"+
				"         <v>\r\n"+
				"         <b width=24%;height=28%; style = ButtonHtmlHelp; parametr=170; icon=ib_no_free_ale;>\r\n"+ 
				"         <p space=4%>\r\n"+
				"         <t text=[loc:1434]> \r\n"+
				"         <f>\r\n"+
				"        </v><v>\r\n"+
				"         <b width=24%;height=28%; style = ButtonHtmlHelp; parametr=175; icon=ib_stranger;>\r\n"+ 
				"         <p space=4%>\r\n"+
				"         <t text=[loc:1435]> \r\n"+
				"         <f>\r\n"+
				"        </v><v>\r\n"+
				"         <b width=24%;height=28%; style = ButtonHtmlHelp; parametr=215; icon=ib_slotm;>\r\n"+ 
				"         <p space=4%>\r\n"+
				"         <t text=[loc:1436]> \r\n"+
				"         <f>\r\n"+
				"        </v><v>\r\n"+
				"         <b width=24%;height=28%; style = ButtonHtmlHelp; parametr=30; icon=ib_mansion;>\r\n"+ 
				"         <p space=4%>\r\n"+
				"         <t text=[loc:1437]> \r\n"+
				"         <f>\r\n"+
				"        </v>\r\n"+
				"      </h>\r\n"+
				"<h height=50%;>\r\n"+
				"         <v>\r\n"+
				"         <b width=24%;height=28%; style = ButtonHtmlHelp; parametr=65; icon=ib_mine;>\r\n"+ 
				"         <p space=4%>\r\n"+
				"         <t text=[loc:1438]> \r\n"+
				"         <f>\r\n"+
				"        </v><v>\r\n"+
				"         <b width=24%;height=28%; style = ButtonHtmlHelp; parametr=35; icon=ib_tower;>\r\n"+ 
				"         <p space=4%>\r\n"+
				"         <t text=[loc:1439]> \r\n"+
				"         <f>\r\n"+
				"        </v><v>\r\n"+
				"         <b width=24%;height=28%; style = ButtonHtmlHelp; parametr=85; icon=ib_treas;>\r\n"+ 
				"         <p space=4%>\r\n"+
				"         <t text=[loc:1440]> \r\n"+
				"         <f>\r\n"+
				"        </v><v>\r\n"+
				"         <b width=24%;height=28%; style = ButtonHtmlHelp; parametr=55; icon=ib_walls;>\r\n"+ 
				"         <p space=4%>\r\n"+
				"         <t text=[loc:1441]> \r\n"+
				"         <f>\r\n"+
				"        </v>\r\n"+
				"      </h>\r\n"+
				"<h height=50%;>\r\n"+
				"         <v>\r\n"+
				"         <b width=24%;height=28%; style = ButtonHtmlHelp; parametr=45; icon=ib_stable;>\r\n"+ 
				"         <p space=4%>\r\n"+
				"         <t text=[loc:1442]> \r\n"+
				"         <f>\r\n"+
				"        </v><v>\r\n"+
				"         <b width=24%;height=28%; style = ButtonHtmlHelp; parametr=50; icon=ib_road;>\r\n"+ 
				"         <p space=4%>\r\n"+
				"         <t text=[loc:1443]> \r\n"+
				"         <f>\r\n"+
				"        </v><v>\r\n"+
				"         <b width=24%;height=28%; style = ButtonHtmlHelp; parametr=80; icon=ib_landscape;>\r\n"+ 
				"         <p space=4%>\r\n"+
				"         <t text=[loc:1444]> \r\n"+
				"         <f>\r\n"+
				"        </v><v>\r\n" +
				"         <b width=24%;height=28%; style = ButtonHtmlHelp; parametr=11; icon=ib_lvl_open;>\r\n"+	
				"         <p space=4%>\r\n"+
				"         <t text=[loc:1454]> \r\n"+
				"         <f>\r\n"+
				"        </v>      </h>\r\n"+
				"</v></s>";
		// Each topic page uses one layout: a 25%-wide column with the icon from the matching index
		// button and a scrolled column holding one [loc:] text. Only the icon and the key change
		// between cases.
		case 1:				
			return "<h><v width=25%><p space=15%><i src=ib_place><f></v><v><s><v><l><t text=[loc:1404]><f></v></s></v></h>";		
		case 2:				
			return "<h><v width=25%><p space=15%><i src=ib_help><f></v><v><s><v><l><t text=[loc:1405]><f></v></s></v></h>";			
		case 3:				
			return "<h><v width=25%><p space=15%><i src=ib_shr_find><f></v><v><s><v><l><t text=[loc:1406]><f></v></s></v></h>";		
		case 4:				
			return "<h><v width=25%><p space=15%><i src=ib_gold><f></v><v><s><v><l><t text=[loc:1407]><f></v></s></v></h>";		
		case 5:				
			return "<h><v width=25%><p space=15%><i src=ib_token><f></v><v><s><v><l><t text=[loc:1408]><f></v></s></v></h>";
		case 6:				
				return "<h><v width=25%><p space=15%><i src=ib_level><f></v><v><s><v><l><t text=[loc:1409]><f></v></s></v></h>";	
		case 7:				
				return "<h><v width=25%><p space=15%><i src=ib_energy><f></v><v><s><v><l><t text=[loc:1410]><f></v></s></v></h>";	
		case 8:				
				return "<h><v width=25%><p space=15%><i src=ib_skill><f></v><v><s><v><l><t text=[loc:1411]><f></v></s></v></h>";	
		case 9:				
				return "<h><v width=25%><p space=15%><i src=ib_fight><f></v><v><s><v><l><t text=[loc:1386]><f></v></s></v></h>";			
		case 11:			
				return "<h><v width=25%><p space=15%><i src=ib_lvl_open><f></v><v><s><v><l><t text=[loc:1451]><f></v></s></v></h>";	
		case 20:				
				return "<h><v width=25%><p space=15%><i src=ib_arena><f></v><v><s><v><l><t text=[loc:1385]><f></v></s></v></h>";	
		case 25:				
				return "<h><v width=25%><p space=15%><i src=ib_village><f></v><v><s><v><l><t text=[loc:1381]><f></v></s></v></h>";	
		case 30:				
				return "<h><v width=25%><p space=15%><i src=ib_mansion><f></v><v><s><v><l><t text=[loc:1396]><f></v></s></v></h>";	
		case 35:				
				return "<h><v width=25%><p space=15%><i src=ib_tower><f></v><v><s><v><l><t text=[loc:1398]><f></v></s></v></h>";	
		// Ids 40, 70, 75, 100, 110, 120, 130–150, 180, 185, 195, 200 and 220 return an empty
		// string. None of them is a parametr value on the index page.
		case 40:			
				return	string.Empty;
		case 45:				
				return "<h><v width=25%><p space=15%><i src=ib_stable><f></v><v><s><v><l><t text=[loc:1401]><f></v></s></v></h>";	
		case 50:				
				return "<h><v width=25%><p space=15%><i src=ib_road><f></v><v><s><v><l><t text=[loc:1402]><f></v></s></v></h>";	
		case 55:				
				return "<h><v width=25%><p space=15%><i src=ib_walls><f></v><v><s><v><l><t text=[loc:1400]><f></v></s></v></h>";	
		case 65:				
				return "<h><v width=25%><p space=15%><i src=ib_mine><f></v><v><s><v><l><t text=[loc:1397]><f></v></s></v></h>";	
		case 70:			
				return	string.Empty;
		case 75:
				return	string.Empty;
		case 80:				
				return "<h><v width=25%><p space=15%><i src=ib_landscape><f></v><v><s><v><l><t text=[loc:1403]><f></v></s></v></h>";	
		case 85:				
				return "<h><v width=25%><p space=15%><i src=ib_treas><f></v><v><s><v><l><t text=[loc:1399]><f></v></s></v></h>";	
		case 90:				
				return "<h><v width=25%><p space=15%><i src=ib_tavern><f></v><v><s><v><l><t text=[loc:1387]><f></v></s></v></h>";	
		case 95:				
				return "<h><v width=25%><p space=15%><i src=ib_merchshop><f></v><v><s><v><l><t text=[loc:1388]><f></v></s></v></h>";	
		case 100:			
				return	string.Empty;
		case 105:				
				return "<h><v width=25%><p space=15%><i src=ib_guard_ico><f></v><v><s><v><l><t text=[loc:1384]><f></v></s></v></h>";	
		case 110:			
				return string.Empty;	
		case 115:				
				return "<h><v width=25%><p space=15%><i src=ib_upd_3><f></v><v><s><v><l><t text=[loc:1389]><f></v></s></v></h>";
		case 120:			
				return	string.Empty;		
		case 125:				
				return "<h><v width=25%><p space=15%><i src=ib_dealer><f></v><v><s><v><l><t text=[loc:1383]><f></v></s></v></h>";	
		case 130:			
				return string.Empty;	
		case 135:			
				return string.Empty;	
		case 140:			
				return string.Empty;
		case 145:			
				return string.Empty;	
		case 150:			
				return string.Empty;	
		// Text-only page with no icon column. It uses the same text key as step 9.
		case 155:				
				return "<h><p space=5%><s><v><l><t text=[loc:1386]><f></v></s></h>";	
		case 160:				
				return "<h><v width=25%><p space=15%><i src=ib_shr_cave><f></v><v><s><v><l><t text=[loc:1392]><f></v></s></v></h>";	
		case 165:				
				return "<h><v width=25%><p space=15%><i src=ib_cave><f></v><v><s><v><l><t text=[loc:1382]><f></v></s></v></h>";	
		case 170:				
				return "<h><v width=25%><p space=15%><i src=ib_no_free_ale><f></v><v><s><v><l><t text=[loc:1393]><f></v></s></v></h>";	
		case 175:				
				return "<h><v width=25%><p space=15%><i src=ib_stranger><f></v><v><s><v><l><t text=[loc:1394]><f></v></s></v></h>";	
		case 180:			
				return string.Empty;
		case 185:			
				return string.Empty;
		case 190:				
				return "<h><v width=25%><p space=15%><i src=ib_inquest><f></v><v><s><v><l><t text=[loc:1391]><f></v></s></v></h>";	
		case 195:			
				return string.Empty;
		case 200:			
				return string.Empty;
		case 210:				
				return "<h><v width=25%><p space=15%><i src=ib_guard><f></v><v><s><v><l><t text=[loc:1390]><f></v></s></v></h>";			
		case 215:				
				return "<h><v width=25%><p space=15%><i src=ib_slotm><f></v><v><s><v><l><t text=[loc:1395]><f></v></s></v></h>";			
		case 220:			
				return string.Empty;
			default:	
				// Unknown ids get a text-only page with the same text key as step 215.
				return "<h><p space=5%><s><v><f><l><t text=[loc:1395]><f></v></s></h>";				
		}		
	}
}
