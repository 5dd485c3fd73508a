// Stand-in for the vendor's wizard framework (DevExpress.Data.WizardFramework): written from its callers here.
using System;
using System.Collections.Generic;

namespace DevExpress.Data.WizardFramework {
    public interface IWizardPage<TModel> {
        object View { get; }
        bool MoveNextEnabled { get; }
        bool FinishEnabled { get; }
        Exception Error { get; }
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
        public event EventHandler CurrentPageChanged;

        public Wizard(IWizardPageFactory<TModel> factory, TModel model) {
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
