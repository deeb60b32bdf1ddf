/*
 * Each test gets a new instance from xUnit, so every test starts with a freshly launched app and
 * an empty message log. The constructor sends console output to a StringWriter before starting the
 * phone, so any MessageBox text, which the stub MessageBox writes as "caption: text", lands in
 * `messages` rather than on the screen. Calculate fills the three date boxes, taps btnCalculate
 * and returns the screen text. The tests then match lines in the format that Phone.Screen prints.
 */
using System;
using System.IO;
using Emulator;
using Microsoft.Phone.Controls;
using Personality_Number_Test;
using Xunit;

namespace Tests
{
    // Drives the app as the emulator does; message boxes are read from standard output
    public class MainPageTests
    {
        readonly Phone phone = new Phone();
        readonly StringWriter messages = new StringWriter();

        public MainPageTests()
        {
            // This must come before Start so that output written during launch is captured too.
            Console.SetOut(messages);
            phone.Start();
        }

        /// <summary>
        /// Type empties each box before typing, so earlier values never carry over between calls.
        /// </summary>
        string Calculate(string day, string month, string year)
        {
            phone.Type("txtBoxDay", day);
            phone.Type("txtBoxMonth", month);
            phone.Type("txtBoxYear", year);
            phone.Tap("btnCalculate");
            return phone.Screen();
        }

        [Fact]
        public void Start_ShowsMainPageWithResultHiddenAndAbout()
        {
            Assert.IsType<MainPage>(((PhoneApplicationFrame)phone.App.RootVisual).Content);
            // Screen skips elements whose Visibility is not Visible, so a hidden result box leaves
            // no "txtBoxNumber" line.
            Assert.DoesNotContain("txtBoxNumber", phone.Screen());
            Assert.Equal("about", Assert.Single(phone.Page.ApplicationBar.Buttons).Text);
        }

        [Theory]
        [InlineData("1", "1", "2000", "Your number is 4", "Faithful")]
        [InlineData("25", "12", "1990", "Your number is 2", "Good mediator")]
        public void Calculate_ReducesTotalToOneDigit(string day, string month, string year, string number, string text)
        {
            // The expected results sum all the digits and repeat until one digit remains:
            // 1+1+2+0+0+0 = 4, while 2+5+1+2+1+9+9+0 = 29, then 2+9 = 11, then 1+1 = 2.
            string screen = Calculate(day, month, year);
            Assert.Contains("txtBoxNumber: [" + number + "]", screen);
            Assert.Contains("txtBoxResult: [" + text, screen);
        }

        [Theory]
        [InlineData("", "", "", "Required Field !!!: Please complete your DOB for Day, Month and Year.")]
        [InlineData("32", "1", "2000", "Error: Please choose for the day a number between 1 and 31!")]
        [InlineData("1", "13", "2000", "Error: Please choose for the month a number between 1 and 12!")]
        [InlineData("31", "4", "1990", "Error: Please choose for the day a number between 1 and 30!")]
        [InlineData("1", "1", "1899", "Error: Please choose for the year a number between 1900 and 9999!")]
        [InlineData("10", "2", "", "Error: Please choose for the year a number between 1900 and 9999!")]
        public void Calculate_RejectsInvalidDate(string day, string month, string year, string message)
        {
            string screen = Calculate(day, month, year);
            // The whole captured output must equal one message, so each invalid case must show
            // exactly one MessageBox.
            Assert.Equal(message, messages.ToString().Trim());
            Assert.DoesNotContain("txtBoxNumber", screen);
        }

        [Fact]
        public void Calculate_AllowsFebruary29OnlyInLeapYear()
        {
            // A rejected 29 February is expected to leave the day box empty.
            Assert.Contains("txtBoxDay: []", Calculate("29", "2", "2001"));
            Assert.Equal("Error: Please enter correct day a umber between 1 and 28!", messages.ToString().Trim());
            // In a leap year, 2+9+2+2+0+0+0 = 15, then 1+5 = 6.
            Assert.Contains("txtBoxNumber: [Your number is 6]", Calculate("29", "2", "2000"));
        }

        [Fact]
        public void DateBoxes_DropNumberPadSymbols()
        {
            // Type raises TextChanged for each character, so the page can drop the '-' as it
            // arrives. This gives 15, and 1+5+1+2 = 9.
            string screen = Calculate("1-5", "1", "2000");
            Assert.Contains("txtBoxDay: [15]", screen);
            Assert.Contains("txtBoxNumber: [Your number is 9]", screen);
        }

        [Fact]
        public void Clear_EmptiesDateAndHidesResult()
        {
            Calculate("25", "12", "1990");
            phone.Tap("btnClear");
            string screen = phone.Screen();
            Assert.Contains("txtBoxDay: []", screen);
            Assert.Contains("txtBoxMonth: []", screen);
            Assert.Contains("txtBoxYear: []", screen);
            Assert.DoesNotContain("txtBoxNumber", screen);
        }

        [Fact]
        public void About_ShowsMessage()
        {
            phone.Tap("about");
            // A prefix match is used because the captured line is "About: " followed by the
            // message.
            Assert.StartsWith("About: This application is developed", messages.ToString());
        }
    }
}
