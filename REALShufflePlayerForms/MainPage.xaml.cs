/*
 * Hosts the MainView control inside a Xamarin.Forms page and passes the page's appearing,
 * disappearing and back-button events on to it. Unload tears that view down and sets MainView to
 * null, after which every handler here skips it through its null check.
 */
using System;
using REALShufflePlayer.Forms.Views;
using Xamarin.Forms;
using REALShufflePlayer.Shared.Helpers;

namespace REALShufflePlayer.Forms
{
    public partial class MainPage : ContentPage
    {
        public MainPage()
        {
            InitializeComponent();
        }

        internal MainView InternalMainView => MainView;

        /// <summary>
        /// Runs the overrides below, so MainView resumes and saves with the app.
        /// </summary>
        internal void InternalOnAppearing()
        {
            OnAppearing();
        }

        internal void InternalOnDisappearing()
        {
            OnDisappearing();
        }
        
        /// <summary>
        /// Unloads the view first, then drops both references to it so the forced collection can
        /// reclaim it.
        /// </summary>
        internal void Unload()
        {
            MainView?.Unload();
            Content = null;
            MainView = null;
            GC.Collect();
        }

        /// <summary>
        /// Returns void, so the caller does not wait for OnResume to finish.
        /// </summary>
        protected override async void OnAppearing()
        {
            DebugHelper.Log("RSP: MainPage OnAppearing");
            base.OnAppearing();
            if (MainView != null)
            {
                await MainView.OnResume();
            }
        }

        /// <summary>
        /// Returning true marks the press as handled by MainView; otherwise the platform default
        /// runs.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (MainView != null && MainView.BackButtonPressed())
                return true;

            return base.OnBackButtonPressed();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            MainView?.OnSleep();
        }

    }



}
