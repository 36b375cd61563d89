/*
 * Builds a three-step wizard from test steps and a route that walks an array, shows it, then
 * drives it by clicking the Next and Previous buttons found by name on the hosting form. It checks
 * that step validity toggles Next, that leaving a step calls Exit and detaches its body, that
 * Previous is enabled only past the first step, and that the last step's button text and final
 * click close the form with OK.
 */
using System;
using System.Windows.Forms;
using Home.Editors.Wizard;
using Xunit;

namespace Home.Editors.Tests
{
    public class WizardTests
    {
        /// <summary>
        /// Counts Exit calls and, when NextText is set, relabels the framework's Next button on
        /// entry, after base.Enter has run.
        /// </summary>
        class Step : WizardStep
        {
            public readonly WizardBody StepBody = new WizardBody();
            public string NextText;
            public int Exits;

            public override WizardBody Body
            {
                get { return StepBody; }
            }

            public override void Enter(WizardStep previousStep, WizardFramework framework)
            {
                base.Enter(previousStep, framework);
                if (NextText != null)
                    framework.NextButtonText = NextText;
            }

            public override void Exit()
            {
                Exits++;
            }

            public void SetValid(bool valid)
            {
                Valid = valid;
            }
        }

        class Route : WizardRouteManager
        {
            public WizardStep[] Steps;

            public override WizardStep GetNextStepInRoute(string routeName, WizardStep currentStep)
            {
                // A step not in Steps gives IndexOf -1, so the route would start again at
                // Steps[0]; for second (index 1) it returns last (index 2), and for last it
                // returns null.
                int next = Array.IndexOf(Steps, currentStep) + 1;
                return next < Steps.Length ? Steps[next] : null;
            }
        }

        [Fact]
        public void TheWizardFollowsItsRouteBackAndForthAndFinishesWithOK()
        {
            Step first = new Step();
            Step second = new Step();
            Step last = new Step { NextText = "Finish" };
            new WizardFramework(first, new Route { Steps = new[] { first, second, last } }).Show();
            // The form is reached through the first step's body, so that body must already be
            // hosted when Show returns.
            Form form = first.StepBody.FindForm();
            Button next = (Button)form.Controls.Find("nextButton", true)[0];
            Button previous = (Button)form.Controls.Find("previousButton", true)[0];
            Assert.False(previous.Enabled);
            first.SetValid(false);
            Assert.False(next.Enabled);
            first.SetValid(true);
            Assert.True(next.Enabled);

            next.PerformClick();
            Assert.Equal(1, first.Exits);
            Assert.Null(first.StepBody.Parent);
            Assert.Same(form, second.StepBody.FindForm());
            Assert.Same(first, second.Previous);
            Assert.True(previous.Enabled);

            previous.PerformClick();
            Assert.Same(form, first.StepBody.FindForm());
            Assert.False(previous.Enabled);

            next.PerformClick();
            next.PerformClick();
            Assert.Same(form, last.StepBody.FindForm());
            Assert.Equal("Finish", next.Text);
            // On the last step the route returns null, and this click is expected to close the
            // form with OK.
            next.PerformClick();
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.False(form.Visible);
        }
    }
}
