namespace ObteRex
{
    /// <summary>
    /// The library's application object. The host makes one with its concrete UIFactory; it
    /// prepares the markup parser, keeps the documents in a TSDocManager and joins the factory's
    /// file choice and the manager's document changes.
    /// </summary>
    public class TSGeoApplication
    {
        private static TSGeoApplication _application;
        private static UIFactory _uiFactory;
        private TSDocManager m_DocManager;

        public TSGeoApplication(UIFactory factory)
        {
            _application = this;
            _uiFactory = factory;
            // ModelParser's static fields are set only by its constructor.
            new ModelParser();
            m_DocManager = new TSDocManager();
            factory.setApp(this);
            factory._FileSelected += new FileSelectedHandler(m_DocManager.LoadTAPFile);
            m_DocManager._ActiveDocumentChanged += new TSDocManager.DocumentChangeHandler(factory.UpdateUI);
        }

        public static TSGeoApplication Application
        {
            get { return _application; }
        }

        public static UIFactory UIFactory
        {
            get { return _uiFactory; }
        }

        public TSDocManager DocManager
        {
            get { return m_DocManager; }
        }

        public TSDoc CurrentDoc
        {
            get { return m_DocManager.CurrentDoc; }
        }
    }
}
