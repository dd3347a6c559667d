using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Content;


namespace GuitarGodsV1._0.Utilities
{
    /// <summary>
    /// Singleton implementation of the ContentManager to create just one instance of the ContentManager and use it throughout the whole game.
    /// </summary>
    class SingletonContentManager
    {
        #region singleton implementation
        // Singleton: used to force the use of one class instance
        private ContentManager content;

        /// <summary>
        /// Created lazily by Get, since the constructor is private.
        /// </summary>
        private static SingletonContentManager instance;

        public static SingletonContentManager Get()
        {
            if (instance == null)
            {

                instance = new SingletonContentManager();
            }
            return instance;
        }

        private SingletonContentManager()
        {
        }
        #endregion

        #region initialize ContentManager
        public void InitializeContentManager(Game game)
        {
            // Loads from the "Content" root, and a second call replaces the manager held here.
            content = new ContentManager(game.Services, "Content");
        }
        #endregion

        #region get the contentmanager
        /// <summary>
        /// Returns null until InitializeContentManager has run.
        /// </summary>
        public ContentManager GetContentManager()
        {
            return content;
        }

        #endregion

       
    }    
}
