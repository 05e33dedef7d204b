// The phone's part, and no more: creates the app, opens its start page and hands the stand-in
// screen to the console.
using System;
using TwoHundredSitups;
using WindowsPhone;

var app = new App();
app.RootFrame.Navigate(new Uri("/Views/MainView.xaml", UriKind.Relative));
Screen.Run(Console.In, Console.Out);
