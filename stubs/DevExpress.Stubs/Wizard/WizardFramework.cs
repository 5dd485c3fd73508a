// Stand-in for the vendor's wizard framework (DevExpress.Data.WizardFramework): a page shows its view from the model,
// writes the view's choices into the model and names the page after it; the wizard runs pages from a first one,
// forward to the page the current one names and back the way it came.
using System;
using System.Collections.Generic;
using DevExpress.Utils;

namespace DevExpress.Data.WizardFramework {
    public interface IWizardPage<TModel> {
        object View { get; }
        bool MoveNextEnabled { get; }
        bool FinishEnabled { get; }
        // The error of a service call the page made, if one failed.
        Exception Error { get; }
        // Raised when what the page allows (or its error) changes.
        event EventHandler Changed;
        void Begin(TModel model);
        void Commit();
        Type GetNextPageType();
    }

    public interface IWizardPageFactory<TModel> {
        IWizardPage<TModel> GetPage(Type pageType);
    }

    public class Wizard<TModel> {
        readonly IWizardPageFactory<TModel> factory;
        readonly Stack<IWizardPage<TModel>> previousPages = new Stack<IWizardPage<TModel>>();

        public TModel Model { get; private set; }
        public IWizardPage<TModel> CurrentPage { get; private set; }
        public bool CanMoveBack { get { return previousPages.Count > 0; } }
        public bool CanMoveNext { get { return CurrentPage.MoveNextEnabled; } }
        public bool CanFinish { get { return CurrentPage.FinishEnabled; } }
        // Raised when another page is shown or the current page's state changes.
        public event EventHandler CurrentPageChanged;

        public Wizard(IWizardPageFactory<TModel> factory, TModel model) {
            Guard.ArgumentNotNull(factory, "factory");
            Guard.ArgumentNotNull(model, "model");
            this.factory = factory;
            Model = model;
        }
        public void Start(Type firstPageType) {
            previousPages.Clear();
            ShowPage(factory.GetPage(firstPageType));
        }
        public void MoveNext() {
            if(!CanMoveNext)
                return;
            CurrentPage.Commit();
            previousPages.Push(CurrentPage);
            ShowPage(factory.GetPage(CurrentPage.GetNextPageType()));
        }
        public void MoveBack() {
            if(CanMoveBack)
                ShowPage(previousPages.Pop());
        }
        // Writes the last page's choices into the model; false when the current page can't finish.
        public bool Finish() {
            if(!CanFinish)
                return false;
            CurrentPage.Commit();
            return true;
        }
        void ShowPage(IWizardPage<TModel> page) {
            if(CurrentPage != null)
                CurrentPage.Changed -= OnCurrentPageChanged;
            CurrentPage = page;
            page.Changed += OnCurrentPageChanged;
            page.Begin(Model);
            OnCurrentPageChanged(page, EventArgs.Empty);
        }
        void OnCurrentPageChanged(object sender, EventArgs e) {
            if(CurrentPageChanged != null)
                CurrentPageChanged(this, EventArgs.Empty);
        }
    }
}
