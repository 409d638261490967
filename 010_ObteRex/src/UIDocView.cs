namespace ObteRex
{
    /// <summary>
    /// The view of one document, made by the host's UIFactory.createDocView. TSDocManager.addDoc
    /// calls Update right after the document has loaded its markup data.
    /// </summary>
    public abstract class UIDocView
    {
        public abstract void Update();
    }
}
