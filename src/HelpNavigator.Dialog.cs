using System;
using System.Collections;
using IxtaFen;

// The half of HelpNavigator that holds its window: the help text of a step, whose buttons lead to other steps.
partial class HelpNavigator
{
	void InitHtmlObjects()
	{
		DialogOptions traits = new DialogOptions();
		traits.WindowId = 99;
		traits.HtmlOverride = StateByStep(currentStep);
		traits.ButtonList = new ArrayList() { DialogButton.Back };
		traits.Host = new DialogCallback(OnDialogButton);
		traits.ClickHandler = new ElementBase.ClickEventDelegate(OnStepClick);
		dlg = new DialogController(traits);
		ScreenBase.OpenDialog(dlg);
	}

	// A step's button names the step it leads to.
	void OnStepClick(object sender, EventArgs e)
	{
		int step;
		// A sender that is not a numeric string is ignored: as gives null and TryParse then fails.
		if (int.TryParse(sender as string, out step))
		{
			nextStep = step;
			nextInformationAccoountState(step, currentScrollPosition);
		}
	}

	bool OnDialogButton(object sender, DialogButton button)
	{
		// Returns false after stepping back; true otherwise, including Back on the first step.
		if (button == DialogButton.Back && stackStep.Count > 1)
		{
			Back(null, null);
			return false;
		}
		return true;
	}

	// Returns to the step before the current one.
	void Back(object sender, EventArgs e)
	{
		// Never pops the last entry, so the first step stays on the stack.
		if (stackStep.Count > 1)
		{
			stackStep.Pop();
		}
		HistoryEntry entry = stackStep.Peek();
		currentStep = entry.Step;
		currentScrollPosition = entry.ScrollPosition;
		dlg.SetHtmlContent(StateByStep(currentStep), null);
	}
}
