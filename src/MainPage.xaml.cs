/*
 * Reads a birth date from three numeric text boxes, checks it is a real calendar date, adds up its
 * digits and repeatedly sums the digits of that total until one digit is left. It then shows one
 * of nine fixed texts for that digit. btnCalculate_Click parses the boxes into the day, month and
 * year fields before anything else runs. GetTotalFromDOB then reads those fields together with the
 * length of the text in each box, so both must describe the same input. ResetScreen undoes all of
 * this, and btnClear_Click calls it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace Personality_Number_Test
{
    public partial class MainPage : PhoneApplicationPage
    {
        /// <summary>
        /// Set by btnCalculate_Click from the text boxes and zeroed by ResetScreen; GetTotalFromDOB
        /// reads them and assumes they still match the box contents.
        /// </summary>
        int day, month, year;

        // Constructor
        public MainPage()
        {
            InitializeComponent();

            // Set up the application bar with about button
            this.ApplicationBar = new ApplicationBar();
            this.ApplicationBar.Mode = ApplicationBarMode.Minimized;
            this.ApplicationBar.Opacity = 1.0;
            this.ApplicationBar.IsVisible = true;
            // The menu is switched off because only the single about icon button is added to the
            // bar.
            this.ApplicationBar.IsMenuEnabled = false;

            //about button implementation

            ApplicationBarIconButton aboutButton = new ApplicationBarIconButton();
            // The relative URI is resolved against the app package, so the icon file has to ship
            // with the app under this name.
            aboutButton.IconUri = new Uri("metro_about_icon.png", UriKind.RelativeOrAbsolute);
            aboutButton.Text = "about";
            aboutButton.Click += new EventHandler(aboutButton_Click);
            this.ApplicationBar.Buttons.Add(aboutButton);

            // The TextChanged handlers are attached before ResetScreen clears the boxes, so that
            // clearing also goes through MaskNumbericInput, which has nothing to strip from empty
            // text.
            SetNumericsControls();
            ResetScreen();
        }

        // About button event 
        private void aboutButton_Click(object sender, EventArgs e)
        {
            MessageBox.Show("This application is developed for calculate your personal characteristics. It is just for reference !!!", "About", MessageBoxButton.OK);
        }

        // Setting up text box controls to number pad inputs
        private void SetInputScope(TextBox textBoxControl)
        {
            // The TelephoneNumber scope brings up the phone keypad, which offers symbols such as
            // *, #, + and space next to the digits; MaskNumbericInput removes those symbols.
            var numeric = System.Windows.Input.InputScopeNameValue.TelephoneNumber;
            textBoxControl.InputScope = new System.Windows.Input.InputScope() { Names = { new System.Windows.Input.InputScopeName() { NameValue = numeric } } };
            // The lambda captures the box, so each of the three boxes gets its own handler that
            // cleans only itself after every edit.
            textBoxControl.TextChanged += (sender, e) => MaskNumbericInput(textBoxControl, false);
        }

        // Setting numbepadpoud all text boxes
        private void SetNumericsControls()
        {
            SetInputScope(txtBoxDay);
            SetInputScope(txtBoxMonth);
            SetInputScope(txtBoxYear);
        }


        // Below code used to numbers validation

        private void MaskNumbericInput(TextBox textBoxControl, bool allowDecimals)
        {
            // When allowDecimals is false, the last entry "@" is replaced by ".", so a dot is
            // stripped and "@" is not; for example "1-9.9 0" becomes "1990". The only caller
            // passes false.
            string[] mask = new string[] { "*", "#", ",", "(", ")", "x", "-", "+", " ", "@" };
            if (allowDecimals == false)
                mask[mask.Length - 1] = ".";

            for (int i = 0; i < mask.Length; i++)
                textBoxControl.Text = textBoxControl.Text.Replace(mask[i], "");

            // Reassigning Text can move the caret, so it is put back after the last character and
            // typing carries on at the end.
            textBoxControl.SelectionStart = textBoxControl.Text.Length;

        }

        //Calcutate Button event hadling 
        private void btnCalculate_Click(object sender, RoutedEventArgs e)
        {
            // Goes on if at least one box has text. Empty boxes are filled with "0", which then
            // fails the range checks below. For example, day "5", month empty and year "1990" end
            // in the month error.
            if(txtBoxDay.Text!= "" || txtBoxMonth.Text != "" || txtBoxYear.Text !="")
            {
                if (txtBoxDay.Text == "")
                    txtBoxDay.Text = "0";
                if (txtBoxMonth.Text == "")
                    txtBoxMonth.Text = "0";
                if (txtBoxYear.Text == "")
                    txtBoxYear.Text = "0";
               day = Convert.ToInt32(txtBoxDay.Text);
               month = Convert.ToInt32(txtBoxMonth.Text);
                year = Convert.ToInt32(txtBoxYear.Text);
  
                // These checks only bound each part on its own; the month-specific day limits come
                // after them.
                if (day < 1 || day > 31)
                {
                    MessageBox.Show("Please choose for the day a number between 1 and 31!", "Error", MessageBoxButton.OK);
                    return;
                }
                if (month < 1 || month > 12)
                {
                    MessageBox.Show("Please choose for the month a number between 1 and 12!", "Error", MessageBoxButton.OK);
                    return;
                }

                if (year < 1900 || year > 9999)
                {
                    MessageBox.Show("Please choose for the year a number between 1900 and 9999!", "Error", MessageBoxButton.OK);
                    return;
                }

                // February allows 29 days in a leap year and 28 otherwise. For example, 29/2/1900
                // is rejected because 1900 is not a leap year. Only these two branches also clear
                // the day box.
                if (month == 2)
                {
                    if (IsLeapYear(year))
                    {
                        if (day < 1 || day > 29)
                        {
                            MessageBox.Show("Please enter correct day a umber between 1 and 29!", "Error", MessageBoxButton.OK);
                            txtBoxDay.Text = string.Empty;
                            return;
                        }
                    }
                    else
                    {
                        if (day < 1 || day > 28)
                        {
                            MessageBox.Show("Please enter correct day a umber between 1 and 28!", "Error", MessageBoxButton.OK);
                            txtBoxDay.Text = string.Empty;
                            return;
                        }
                    }
                }
                else if (month == 4 || month == 6 || month == 9 || month == 11)
                {
                    if (day < 1 || day > 30)
                    {
                        MessageBox.Show("Please choose for the day a number between 1 and 30!", "Error", MessageBoxButton.OK);
                        return;
                    }
                }
                // Reached only when the three values form an existing date.
                CalculateYourNumber();
            }
            else
            {
                MessageBox.Show("Please complete your DOB for Day, Month and Year.", "Required Field !!!", MessageBoxButton.OK);
            }
        }

        // Thsi function is for calculate the year number if It is Leap Year or not
        private bool IsLeapYear(int year)
        {
            // DateTime.IsLeapYear counts years divisible by 4, except century years that are not
            // divisible by 400; the year is already limited to 1900 to 9999, which is inside the
            // range it accepts.
            if (DateTime.IsLeapYear(year))
                return true;
            return false;
        }

        // Hited the total from DOB
        private int GetTotalFromDOB()
        {
            int total = 0;
            int firstDateValue = 0, lastDateValue = 0, firstMonthValue=0, lastMonthValue =0;
            int firstYearValue = 0, seconYearValue = 0, thirdYearValue = 0, fourthYearValue = 0;

            // A day is split by its text length and not its value. "07" gives 0 and 7, while "7"
            // is taken whole as 7; both add the same amount to the total.
            if (txtBoxDay.Text.Length == 2)
            {
                firstDateValue = day / 10;
                lastDateValue = day % 10;
            }
            else
            {
                firstDateValue = day;
            }
            if (txtBoxMonth.Text.Length == 2)
            {
                firstMonthValue = month / 10;
                lastMonthValue = month % 10;
            }
            else
            {
                firstMonthValue = month;
            }
            // Year digits are added only when the box holds exactly four characters. For example,
            // 1990 gives 1, 9, 9 and 0.
            if (txtBoxYear.Text.Length == 4)
            {
                firstYearValue = year / 1000;
                seconYearValue = (year % 1000) / 100;
                thirdYearValue = ((year % 1000) % 100) / 10;
                fourthYearValue = ((year % 1000) % 100) % 10;
            }
            // Example: 15/08/1990 gives 1+5+0+8+1+9+9+0 = 33.
            total = firstDateValue + lastDateValue + firstMonthValue + lastMonthValue + firstYearValue + seconYearValue + thirdYearValue + fourthYearValue;
            return total;
        }

        // Used to Start the calculate Your personal number
        private void CalculateYourNumber()
        {
            int totalValue = GetTotalFromDOB();
            // A total that already has one digit is shown directly. For example, 1/1/2000 gives
            // 1+1+2 = 4. Longer totals are reduced first.
            if (totalValue.ToString().Length == 1)
            {
                ShowNumberAndResult(totalValue);
            }
            else
            {
                CalculateTotal(totalValue);
            }
        }

        //Calculating and adding each nuber to get exact personal number
        private void CalculateTotal(int total)
        {
            // total/10 is the tens part and total%10 the units digit. For example, 33 becomes 3+3
            // = 6, and 29 becomes 11 and then, on a recursive call, 1+1 = 2.
            int fullValue = total / 10;
            int lastValue = total % 10;
            int newTotal = fullValue + lastValue;
            // The method recurses until one digit is left, and only that digit reaches
            // ShowNumberAndResult.
            if (newTotal.ToString().Length > 1)
            {
                CalculateTotal(newTotal);
            }
            else
            {
                ShowNumberAndResult(newTotal);
            }
        }

        //Display Your number and Result Text in both text boxes
        private void ShowNumberAndResult(int number)
        {
            string title = string.Empty;
            string message = string.Empty;
            // The callers pass a digit sum of a date whose day is at least 1, so the value is 1 to
            // 9. The default branch leaves both texts empty and changes no visibility.
            switch (number)
            {
                case 1:
                    {
                        title = string.Format("Your number is {0}", number);
                        message = "Strong personality, self-reliant, independent, love praise, and success and failure is of their own making; women born with this destiny number should avoid early marriage.";
                        break;
                    }
                case 2:
                    {
                        title = string.Format("Your number is {0}", number);
                        message = "Good mediator, and they take an interest in other people’s troubles; they will experience many in life and usually will only attain success later in life, after a lot of hard work.";
                        break;
                    }
                case 3:
                    {
                        title = string.Format("Your number is {0}",number);
                        message = "Intelligent, hardworking, ambitious, and one who seeks constant change. They are able to emerge as winners despite obstacles.";
                        break;
                    }
                case 4:
                    {
                        title = string.Format("Your number is {0}",number);
                        message = "Faithful, helpful, respectful and conservative. They can be successful as long as they are not too emotional.";
                        break;
                    }
                case 5:
                    {
                        title = string.Format("Your number is {0}",number);
                        message = "Industrious, independent, adventurous and smart people who seek a non-routine life. They are sociable and tend to do things out of the box.";
                        break;
                    }
                case 6:
                    {
                        title = string.Format("Your number is {0}",number);
                        message = "They are peaceful in nature and go out of their way to help others. They tend to be creative ideas and have big plans but can lack the strength to carry them out.";
                        break;
                    }
                case 7:
                    {
                        title = string.Format("Your number is {0}",number);
                        message = "Productive, intelligent people who never allow themselves to become disappointed by failure. They will enjoy the fruits of their hard work in the later part of their life.";
                        break;
                    }
                case 8:
                    {
                        title = string.Format("Your number is {0}", number);
                        message = "They are enterprising and have the ability to make wise judgments. They tend to be fast learners and are careful in money matters, so should do well in business.";
                        break;
                    }
                case 9:
                    {
                        title = string.Format("Your number is {0}", number);
                        message = "Understanding, helpful and sympathetic in nature. They lack consistency in things they do, though, and sometimes tend to take on impractical projects.";
                        break;
                    }
                default:
                    title = "";
                    message = "";
                    break;
            }
            // Visibility is only ever switched on here; ResetScreen is what collapses the two
            // result boxes again.
            if(title!="")
            {
                txtBoxNumber.Visibility = System.Windows.Visibility.Visible;
                txtBoxResult.Visibility = System.Windows.Visibility.Visible;
            }
            
            txtBoxNumber.Text = title;
            txtBoxResult.Text = message;
        }

        // Used to reset the screen for new number and delete all text to clear
        private void ResetScreen()
        {
            // Zeroing the fields and emptying every box brings the page back to its starting
            // state. The cleared input boxes raise TextChanged, so they run through the mask
            // handler.
            day = 0; month = 0; year = 0;

            txtBoxNumber.Visibility = System.Windows.Visibility.Collapsed;
            txtBoxResult.Visibility = System.Windows.Visibility.Collapsed;
            txtBoxNumber.Text = string.Empty;
            txtBoxResult.Text = string.Empty;
            txtBoxDay.Text = string.Empty;
            txtBoxMonth.Text = string.Empty;
            txtBoxYear.Text = string.Empty;
        }

        // clear button event to reset the screen
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            // Clear only resets the page; results appear again only after btnCalculate_Click runs.
            ResetScreen();
        }

    }
}
