/*
 * Maps lowercase type names and category names to integer root numbers kept in persistent settings
 * repositories, one repository for each kind. New numbers come from a counter stored in a third
 * repository. A single static instance is built from the environment of the first session that
 * asks for it. That instance seeds eight categories, root through admindefault, with roots 0 to 7.
 * Declaring a name returns its stored root if one exists, and otherwise stores a given or freshly
 * allocated root. Lookups return -1 for null or unknown names and on settings errors.
 */
namespace com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces {
    public class FolderClassificationUtils {
        private const string TYPE2ROOT_REP = "FavoritesType2Root";
        private const string CATEGORY2ROOT_REP = "FavoritesCategory2Root";
        private const string AVAILABLEROOT_REP = "FavoritesAvailableRoot";
        private const string NEXTROOT_ATTR = "NextRoot";
        /// <summary>
        /// Created by the first getInstance call and shared by every later session, whatever its
        /// environment.
        /// </summary>
        private static FolderClassificationUtils singleton;
        private com.quavanex.catjsystem.CATSetting settings;
        private FolderClassificationUtils(com.quavanex.catjsystem.catjsyenv.CATEnvironment env) {
            settings = new com.quavanex.catjsystem.CATSetting(env, true);
            this.initWithCompatibilityContent();
        }
        public static FolderClassificationUtils getInstance(com.quavanex.catjsystem.CATSession session) {
            if (singleton == null) singleton = new FolderClassificationUtils(session.getEnv());
            return singleton;
        }
        private void initWithCompatibilityContent() {
            // declareCategory keeps an existing entry, so these calls only write names that are
            // not stored yet, and stored numbers are never overwritten.
            this.declareCategory("root", 0);
            this.declareCategory("userdefault", 1);
            this.declareCategory("network", 2);
            this.declareCategory("search", 3);
            this.declareCategory("mynetwork", 4);
            this.declareCategory("mysearch", 5);
            this.declareCategory("history", 6);
            this.declareCategory("admindefault", 7);
        }
        private int getAFreeRoot() {
            // The counter defaults to 8, just above the seeded 0–7. The first call returns 8 and
            // stores 9, and the next call returns 9. On a settings error, the value read so far,
            // or 8, is returned.
            int a = 8;
            try {
                a = settings.getInt(AVAILABLEROOT_REP, NEXTROOT_ATTR, a);
                settings.setInt(AVAILABLEROOT_REP, NEXTROOT_ATTR, a + 1);
                settings.saveRepo(AVAILABLEROOT_REP);
            } catch (com.quavanex.catjsystem.catjsysetting.CATSettingException) {
            }
            return a;
        }
        public virtual int declareType(string type) => declareType(type, -1);
        /// <summary>
        /// The name is lowercased, so "Part" and "part" share one entry, and a stored mapping wins
        /// over the root argument. Example: declareType("x", 3) on an unmapped name stores and
        /// returns 3. A later declareType("x", 5) still returns 3. A negative root means a fresh
        /// number is allocated.
        /// </summary>
        public virtual int declareType(string type, int root) {
            if ((object)type == null) return -1;
            type = com.ms.vjsharp.lang.StringImpl.toLowerCase(type);
            try {
                int a = settings.getInt(TYPE2ROOT_REP, type, -1);
                if (a < 0) {
                    if (root < 0) root = this.getAFreeRoot();
                    settings.setInt(TYPE2ROOT_REP, type, root);
                    settings.saveRepo(TYPE2ROOT_REP);
                    return root;
                }
                return a;
            } catch (com.quavanex.catjsystem.catjsysetting.CATSettingException) {
                return -1;
            }
        }
        /// <summary>
        /// New categories declared through this method always get a fresh root; the overload that
        /// takes a root is used only by the seeding.
        /// </summary>
        public virtual int declareCategory(string category) {
            return this.declareCategory(category, -1);
        }
        private int declareCategory(string category, int root) {
            if ((object)category == null) return -1;
            category = com.ms.vjsharp.lang.StringImpl.toLowerCase(category);
            try {
                int a = settings.getInt(CATEGORY2ROOT_REP, category, -1);
                if (a < 0) {
                    if (root < 0) root = this.getAFreeRoot();
                    settings.setInt(CATEGORY2ROOT_REP, category, root);
                    settings.saveRepo(CATEGORY2ROOT_REP);
                    return root;
                }
                return a;
            } catch (com.quavanex.catjsystem.catjsysetting.CATSettingException) {
                return -1;
            }
        }
        /// <summary>
        /// This is a read-only lookup that never allocates. It returns -1 for unknown types or when
        /// the settings read fails.
        /// </summary>
        public virtual int getRootForType(string type) {
            if ((object)type == null) return -1;
            int a = -1;
            try {
                a = settings.getInt(TYPE2ROOT_REP, com.ms.vjsharp.lang.StringImpl.toLowerCase(type), a);
            } catch (com.quavanex.catjsystem.catjsysetting.CATSettingException) {
            }
            return a;
        }
        public virtual int getRootForCategory(string category) {
            if ((object)category == null) return -1;
            int a = -1;
            try {
                a = settings.getInt(CATEGORY2ROOT_REP, com.ms.vjsharp.lang.StringImpl.toLowerCase(category), a);
            } catch (com.quavanex.catjsystem.catjsysetting.CATSettingException) {
            }
            return a;
        }
        [com.ms.vjsharp.cor.JavaFlags(4227076)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone((object)this);
            return base.MemberwiseClone();
        }
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString() => com.ms.vjsharp.lang.ObjectImpl.jloToString((object)this);
    }
}
