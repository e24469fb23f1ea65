/*
 * Serves the images and icons embedded under the resource base name
 * Inst_Const.Resources.ResourceGif as static, typed properties. Every property follows one path:
 * the ResourceManager getter builds one manager on first use and caches it, then the property asks
 * that manager for the object stored under a fixed key. The lookup uses the culture held in
 * Culture, and the result is cast to Bitmap or Icon. Culture is shared static state, so one
 * assignment changes the lookup culture for every later property read in the process. A key that
 * no culture in the fallback chain holds reads as null, while a stored object of the wrong type
 * makes the cast throw.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Diagnostics;
using System.Reflection;
using System.Xml.Serialization;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Management;

namespace Inst_Const.Resources {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ResourceGif {
        
        /// <summary>
        /// Cached manager shared by every property in the class; it is null until the
        /// ResourceManager getter first runs, and only that getter ever assigns it.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture passed to every GetObject call. It stays null unless a caller sets Culture, and
        /// a null value makes ResourceManager use the calling thread's CurrentUICulture at each
        /// lookup.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// The constructor is internal and empty, and every member is static, so code outside the
        /// assembly cannot create instances and an instance would hold no state of its own.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ResourceGif() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            // Builds the manager lazily, so the assembly's embedded resources are not touched
            // until the first property read or the first direct use of ResourceManager.
            get {
                // A reference comparison keeps any operator overload out of the test. Without a
                // lock, two threads that both see null here can each build a manager, and
                // whichever assignment runs last is the one that stays cached.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the embedded .resources manifest name in this
                    // type's assembly. If it does not match, construction still succeeds here, but
                    // each later GetObject call throws MissingManifestResourceException instead of
                    // returning null.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Inst_Const.Resources.ResourceGif", typeof(ResourceGif).Assembly);
                    // The manager is built into a local and only then stored, so the field goes
                    // straight from null to a fully constructed manager.
                    resourceMan = temp;
                }
                // Every read after the first returns the same cached instance, so all the image
                // properties share one manager and its resource-set state.
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての resource lookup
        ///   操作の CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            // Exposes the shared lookup culture. Reading it does not trigger any resource loading.
            get {
                // Returns null until some caller assigns a culture, which means the per-thread
                // CurrentUICulture is in effect.
                return resourceCulture;
            }
            // Assigning here changes the lookup for every later property read in the whole
            // process, not only for the calling thread, because the field is static.
            set {
                // Null is accepted and restores the CurrentUICulture behaviour. A specific culture
                // with no entry for a key falls back through its parent culture to the neutral
                // resources, for example ja-JP to ja to neutral.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap _do {
            get {
                // Looks up the key "_do", leading underscore included. The property name and the
                // key string are kept equal only by hand, so renaming one does not rename the
                // other.
                object obj = ResourceManager.GetObject("_do", resourceCulture);
                // Casting a null object to Bitmap yields null, so a missing "_do" entry reaches
                // the caller as null rather than as an exception.
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon About {
            get {
                // The cast is to Icon, so the entry stored under "About" must deserialize as an
                // Icon. A Bitmap stored there would make this read throw InvalidCastException.
                object obj = ResourceManager.GetObject("About", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap BACNet_Add_24 {
            get {
                // The key is "BACNet_Add_24" with a capital N, while the neighbouring keys use
                // "BACnet". ResourceManager matches keys case-sensitively by default, so each
                // spelling must equal its resx entry exactly.
                object obj = ResourceManager.GetObject("BACNet_Add_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap BACnet_Alarm_24 {
            get {
                // Returns null rather than throwing when no culture in the fallback chain has
                // "BACnet_Alarm_24", because the null passes straight through the Bitmap cast.
                object obj = ResourceManager.GetObject("BACnet_Alarm_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap BACnet_Alarm_32 {
            get {
                // Looked up separately from "BACnet_Alarm_24". One size being present says nothing
                // about the other, so either read can be null on its own.
                object obj = ResourceManager.GetObject("BACnet_Alarm_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap BACnet_Discon_24 {
            get {
                // resourceCulture is read at call time rather than captured earlier, so a Culture
                // change made after startup already applies to this lookup.
                object obj = ResourceManager.GetObject("BACnet_Discon_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap BACnet_Discon_32 {
            get {
                // A separate key from "BACnet_Discon_24". Callers that switch between the two
                // sizes must handle a null from each independently.
                object obj = ResourceManager.GetObject("BACnet_Discon_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap BACnet_Error_24 {
            get {
                // This class keeps no field for the result, so every read of this property
                // performs a new GetObject call for "BACnet_Error_24".
                object obj = ResourceManager.GetObject("BACnet_Error_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap BACnet_Error_32 {
            get {
                // If the stored "BACnet_Error_32" entry were an Icon instead of a Bitmap, the cast
                // on the next line would throw rather than convert.
                object obj = ResourceManager.GetObject("BACnet_Error_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap BACnet_Normal_24 {
            get {
                // The first BACnet property a program reads also triggers creation of the cached
                // manager through the ResourceManager getter.
                object obj = ResourceManager.GetObject("BACnet_Normal_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap BACnet_Normal_32 {
            get {
                // Same path as "BACnet_Normal_24" with a different key. Only the string literal
                // distinguishes the two properties.
                object obj = ResourceManager.GetObject("BACnet_Normal_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap base_toolbar {
            get {
                // Key "base_toolbar" is lower-case throughout, so a resx entry named
                // "Base_toolbar" would not match and this property would return null.
                object obj = ResourceManager.GetObject("base_toolbar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap btn_add {
            get {
                // Returns null instead of throwing when "btn_add" is absent for the current
                // culture and all of its fallbacks.
                object obj = ResourceManager.GetObject("btn_add", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap btn_cancel {
            get {
                // The cast requires a Bitmap, so a "btn_cancel" entry saved in another image type
                // makes the read throw InvalidCastException.
                object obj = ResourceManager.GetObject("btn_cancel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap btn_ok {
            get {
                // Looked up under the culture in resourceCulture. With that left null, two threads
                // with different CurrentUICulture values can get different "btn_ok" objects.
                object obj = ResourceManager.GetObject("btn_ok", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap btn_Option {
            get {
                // Key "btn_Option" has a capital O while the other btn_ keys are lower-case, and
                // the lookup is case-sensitive by default.
                object obj = ResourceManager.GetObject("btn_Option", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap btn_pip_s {
            get {
                // "btn_pip_s" is a separate key from the "_down", "_on" and "_on_down" entries
                // below, and each one is fetched on its own.
                object obj = ResourceManager.GetObject("btn_pip_s", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap btn_pip_s_down {
            get {
                // Reading "btn_pip_s_down" does not load "btn_pip_s"; each property issues exactly
                // one GetObject call for its own key.
                object obj = ResourceManager.GetObject("btn_pip_s_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap btn_pip_s_on {
            get {
                // A null here means only that "btn_pip_s_on" is absent; the other btn_pip_s keys
                // may still resolve.
                object obj = ResourceManager.GetObject("btn_pip_s_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap btn_pip_s_on_down {
            get {
                // The longest key in the btn_pip_s set; it must be spelled "btn_pip_s_on_down"
                // exactly, or the read returns null.
                object obj = ResourceManager.GetObject("btn_pip_s_on_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap btn_pip_xs {
            get {
                // "btn_pip_xs" differs from "btn_pip_s" only by the x, so the two are distinct
                // keys and both lookups must match their entries exactly.
                object obj = ResourceManager.GetObject("btn_pip_xs", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap btn_pip_xs_down {
            get {
                // Follows the same call-then-cast path as the rest of the class, with the key
                // "btn_pip_xs_down".
                object obj = ResourceManager.GetObject("btn_pip_xs_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap btn_pip_xs_on {
            get {
                // Unlike the btn_pip_s set, the btn_pip_xs keys read here stop at "_on"; this
                // getter only ever asks for "btn_pip_xs_on".
                object obj = ResourceManager.GetObject("btn_pip_xs_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap btn_tool_down {
            get {
                // Key "btn_tool_down" is all lower-case, while its sibling "btn_tool_Normal" is
                // not, so case must be preserved per key.
                object obj = ResourceManager.GetObject("btn_tool_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap btn_tool_Normal {
            get {
                // The capital N in "btn_tool_Normal" is part of the key, and a lower-case resx
                // name would not be found by the default case-sensitive lookup.
                object obj = ResourceManager.GetObject("btn_tool_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap btn_tool_over {
            get {
                // Returns null when "btn_tool_over" resolves nowhere in the fallback chain from
                // resourceCulture or CurrentUICulture down to the neutral resources.
                object obj = ResourceManager.GetObject("btn_tool_over", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap btn_wir_ind {
            get {
                // "btn_wir_ind" is the base key of a set of three whose suffixes are "_down" and
                // "_on"; each is fetched by its own property.
                object obj = ResourceManager.GetObject("btn_wir_ind", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap btn_wir_ind_down {
            get {
                // One GetObject call for "btn_wir_ind_down"; nothing is shared with the base
                // "btn_wir_ind" read.
                object obj = ResourceManager.GetObject("btn_wir_ind_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap btn_wir_ind_on {
            get {
                // The cast to Bitmap throws if the "btn_wir_ind_on" entry holds a different object
                // type.
                object obj = ResourceManager.GetObject("btn_wir_ind_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap btn_wir_rc {
            get {
                // "btn_wir_rc" begins a set of four keys, one more than the btn_wir_ind set,
                // because a "_trans" entry follows.
                object obj = ResourceManager.GetObject("btn_wir_rc", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap btn_wir_rc_down {
            get {
                // Looked up separately from "btn_wir_rc", so a missing "_down" entry yields null
                // without affecting the base image.
                object obj = ResourceManager.GetObject("btn_wir_rc_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap btn_wir_rc_on {
            get {
                // Same lookup pattern with the key "btn_wir_rc_on". A Culture change between reads
                // can make sibling images come from different cultures.
                object obj = ResourceManager.GetObject("btn_wir_rc_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap btn_wir_rc_trans {
            get {
                // Key "btn_wir_rc_trans" is read like any other entry. This class applies no
                // processing after the cast.
                object obj = ResourceManager.GetObject("btn_wir_rc_trans", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap ButtonBase {
            get {
                // Key "ButtonBase" uses camel case with no underscore, so the resx entry must
                // carry that exact casing.
                object obj = ResourceManager.GetObject("ButtonBase", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Central_Add_24 {
            get {
                // "Central_Add_24" appears only at the _24 key; this getter never asks for a _32
                // form of it.
                object obj = ResourceManager.GetObject("Central_Add_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Central_Alarm_24 {
            get {
                // Returns null when "Central_Alarm_24" is missing. Callers that draw the result
                // directly will then receive a null image.
                object obj = ResourceManager.GetObject("Central_Alarm_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Central_Alarm_32 {
            get {
                // A separate key from "Central_Alarm_24". Both are resolved through the same
                // cached manager but independently of each other.
                object obj = ResourceManager.GetObject("Central_Alarm_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon Central_Controller {
            get {
                // An Icon lookup, unlike the Central_ Bitmap keys around it, so
                // "Central_Controller" must be stored as an Icon.
                object obj = ResourceManager.GetObject("Central_Controller", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon Central_Controller_Alarm {
            get {
                // The Icon cast means a Bitmap saved under "Central_Controller_Alarm" would throw
                // InvalidCastException here.
                object obj = ResourceManager.GetObject("Central_Controller_Alarm", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon Central_Controller_Alarm1 {
            get {
                // "Central_Controller_Alarm1" is a distinct key from "Central_Controller_Alarm";
                // the trailing 1 is part of the name and both are read separately.
                object obj = ResourceManager.GetObject("Central_Controller_Alarm1", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon Central_Controller_Error {
            get {
                // Icon lookup for "Central_Controller_Error"; a missing entry returns null because
                // the cast passes null through.
                object obj = ResourceManager.GetObject("Central_Controller_Error", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon Central_Controller_Error1 {
            get {
                // The trailing 1 makes "Central_Controller_Error1" its own entry, and nothing here
                // relates it to "Central_Controller_Error".
                object obj = ResourceManager.GetObject("Central_Controller_Error1", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon Central_Controller_Manual {
            get {
                // The culture for "Central_Controller_Manual" comes from resourceCulture at call
                // time, and null means CurrentUICulture.
                object obj = ResourceManager.GetObject("Central_Controller_Manual", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon Central_Controller_Manual1 {
            get {
                // "Central_Controller_Manual1" is resolved independently of
                // "Central_Controller_Manual", both as Icons.
                object obj = ResourceManager.GetObject("Central_Controller_Manual1", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon Central_Controller1 {
            get {
                // "Central_Controller1" is a separate Icon key from "Central_Controller"; the
                // digit distinguishes the two lookups.
                object obj = ResourceManager.GetObject("Central_Controller1", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Central_Discon_24 {
            get {
                // Back to a Bitmap cast for "Central_Discon_24", so this entry must deserialize as
                // a Bitmap rather than an Icon.
                object obj = ResourceManager.GetObject("Central_Discon_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Central_Discon_32 {
            get {
                // Independent of "Central_Discon_24". A null from one size does not imply a null
                // from the other.
                object obj = ResourceManager.GetObject("Central_Discon_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Central_Erroe_24 {
            get {
                // The key is spelled "Central_Erroe_24" and must equal the resx name letter for
                // letter. Changing only the property name would leave the lookup as is.
                object obj = ResourceManager.GetObject("Central_Erroe_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Central_Erroe_32 {
            get {
                // Uses the same "Erroe" spelling as its _24 sibling. The string literal, not the
                // property name, decides which entry is read.
                object obj = ResourceManager.GetObject("Central_Erroe_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Central_Normal_24 {
            get {
                // One GetObject call per read for "Central_Normal_24"; this class stores nothing
                // between calls.
                object obj = ResourceManager.GetObject("Central_Normal_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Central_Normal_32 {
            get {
                // Same manager and culture as the other Central_ keys, but the "Central_Normal_32"
                // entry can be present or absent on its own.
                object obj = ResourceManager.GetObject("Central_Normal_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Central3_Add_24 {
            get {
                // "Central3_Add_24" differs from "Central_Add_24" only by the digit, so each is a
                // distinct key in the resource set.
                object obj = ResourceManager.GetObject("Central3_Add_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Central3_Alarm_24 {
            get {
                // Looked up under "Central3_Alarm_24". Removing the digit from the literal would
                // silently read the Central_ image instead.
                object obj = ResourceManager.GetObject("Central3_Alarm_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Central3_Alarm_32 {
            get {
                // Returns null if "Central3_Alarm_32" is absent, independent of its _24 sibling.
                object obj = ResourceManager.GetObject("Central3_Alarm_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Central3_Discon_24 {
            get {
                // A Bitmap cast, matching the other Central3_ size keys, for the entry
                // "Central3_Discon_24".
                object obj = ResourceManager.GetObject("Central3_Discon_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Central3_Discon_32 {
            get {
                // Same path as the _24 variant with the key "Central3_Discon_32".
                object obj = ResourceManager.GetObject("Central3_Discon_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Central3_Error_24 {
            get {
                // The Central3_ keys use "Error", unlike the Central_ keys, which use "Erroe". The
                // literal here is "Central3_Error_24".
                object obj = ResourceManager.GetObject("Central3_Error_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Central3_Error_32 {
            get {
                // "Central3_Error_32" must be spelled with "Error"; the lookup does no fuzzy
                // matching and would return null on any difference.
                object obj = ResourceManager.GetObject("Central3_Error_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Central3_Normal_24 {
            get {
                // Resolved against resourceCulture, and then parent cultures, before the neutral
                // resources for "Central3_Normal_24".
                object obj = ResourceManager.GetObject("Central3_Normal_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Central3_Normal_32 {
            get {
                // Each read reissues GetObject for "Central3_Normal_32"; callers that need the
                // image repeatedly can hold the returned reference.
                object obj = ResourceManager.GetObject("Central3_Normal_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap down {
            get {
                // Key "down" is lower-case and is distinct from "updown" and "btn_tool_down"; only
                // an exact match is returned.
                object obj = ResourceManager.GetObject("down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap DXK_add {
            get {
                // "DXK_add" uses a lower-case suffix, and the default case-sensitive lookup
                // requires the same case in the resx.
                object obj = ResourceManager.GetObject("DXK_add", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap DXK_copy {
            get {
                // Bitmap cast for "DXK_copy". An Icon stored there would throw
                // InvalidCastException instead of converting.
                object obj = ResourceManager.GetObject("DXK_copy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon DXK_Discon {
            get {
                // The cast switches to Icon for "DXK_Discon", unlike "DXK_add" and "DXK_copy",
                // which are Bitmaps.
                object obj = ResourceManager.GetObject("DXK_Discon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon DXK_Err {
            get {
                // Icon lookup for "DXK_Err"; the short suffix "Err" is the exact key text.
                object obj = ResourceManager.GetObject("DXK_Err", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon DXK_Manual {
            get {
                // Returns null when "DXK_Manual" is missing, because a null object cast to Icon
                // stays null.
                object obj = ResourceManager.GetObject("DXK_Manual", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap DXK_update {
            get {
                // Bitmap cast for "DXK_update"; the lower-case suffix must match the resx key.
                object obj = ResourceManager.GetObject("DXK_update", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap DXKit {
            get {
                // "DXKit" has no underscore and is a different key from every DXK_ entry.
                object obj = ResourceManager.GetObject("DXKit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon DXKOAU_Discon {
            get {
                // "DXKOAU_Discon" is its own key. Sharing a prefix with "DXK_Discon" does not link
                // the two lookups.
                object obj = ResourceManager.GetObject("DXKOAU_Discon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon DXKOAU_Err {
            get {
                // Icon cast for "DXKOAU_Err"; a wrong stored type throws at the cast rather than
                // returning null.
                object obj = ResourceManager.GetObject("DXKOAU_Err", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon DXKOAU_Manual {
            get {
                // Looked up with resourceCulture at call time, like every other getter, under the
                // key "DXKOAU_Manual".
                object obj = ResourceManager.GetObject("DXKOAU_Manual", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon Exit {
            get {
                // Icon lookup for "Exit". A missing entry gives null, so code that assigns it to a
                // form or menu receives null.
                object obj = ResourceManager.GetObject("Exit", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Ftu_add {
            get {
                // Bitmap cast for "Ftu_add", with a lower-case suffix as in the other _add keys.
                object obj = ResourceManager.GetObject("Ftu_add", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Ftu_copy {
            get {
                // One GetObject call for "Ftu_copy" on every read; nothing is cached per property.
                object obj = ResourceManager.GetObject("Ftu_copy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon Ftu_Discon {
            get {
                // The Ftu_ set mixes casts: "Ftu_Discon" is read as an Icon, while "Ftu_add" and
                // "Ftu_copy" are Bitmaps.
                object obj = ResourceManager.GetObject("Ftu_Discon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon Ftu_Err {
            get {
                // Icon cast for "Ftu_Err". A Bitmap stored under this key would throw
                // InvalidCastException.
                object obj = ResourceManager.GetObject("Ftu_Err", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Ftu_Mark {
            get {
                // "Ftu_Mark" is a Bitmap, a different key from the Bitmap "img_Ftu_mark" read
                // further down, which has a lower-case m.
                object obj = ResourceManager.GetObject("Ftu_Mark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon Ftu_Normal {
            get {
                // "Ftu_Normal" is read as an Icon, so the status keys of this set are not all the
                // same type as its action keys.
                object obj = ResourceManager.GetObject("Ftu_Normal", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Ftu_update {
            get {
                // Bitmap lookup for "Ftu_update"; it returns null if the entry is absent in every
                // culture in the chain.
                object obj = ResourceManager.GetObject("Ftu_update", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Group_RC_Alarm_24 {
            get {
                // "Group_RC_Alarm_24" is a separate key from "Group_RC_Set_Alarm_24"; the extra
                // "_Set" makes it a different entry.
                object obj = ResourceManager.GetObject("Group_RC_Alarm_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Group_RC_Discon_24 {
            get {
                // Bitmap lookup for "Group_RC_Discon_24"; no _32 form of this key is requested by
                // this class.
                object obj = ResourceManager.GetObject("Group_RC_Discon_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Group_RC_Error_24 {
            get {
                // Returns null when "Group_RC_Error_24" is absent; the cast neither throws nor
                // substitutes a default.
                object obj = ResourceManager.GetObject("Group_RC_Error_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Group_RC_Normal_24 {
            get {
                // Same manager and culture path as the other Group_RC_ keys, with the literal
                // "Group_RC_Normal_24".
                object obj = ResourceManager.GetObject("Group_RC_Normal_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Group_RC_Set_Add_24 {
            get {
                // "Group_RC_Set_Add_24" begins the Group_RC_Set_ keys, most of which come in both
                // _24 and _32 forms.
                object obj = ResourceManager.GetObject("Group_RC_Set_Add_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Group_RC_Set_Alarm_24 {
            get {
                // Independent lookup for "Group_RC_Set_Alarm_24"; its _32 sibling is fetched by
                // the next property.
                object obj = ResourceManager.GetObject("Group_RC_Set_Alarm_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Group_RC_Set_Alarm_32 {
            get {
                // "Group_RC_Set_Alarm_32" can be null while the _24 form resolves, since each key
                // is checked on its own.
                object obj = ResourceManager.GetObject("Group_RC_Set_Alarm_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Group_RC_Set_Discon_24 {
            get {
                // Bitmap cast for "Group_RC_Set_Discon_24", so the entry must not be stored as an
                // Icon.
                object obj = ResourceManager.GetObject("Group_RC_Set_Discon_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Group_RC_Set_Discon_32 {
            get {
                // Same pattern as the _24 read, keyed "Group_RC_Set_Discon_32".
                object obj = ResourceManager.GetObject("Group_RC_Set_Discon_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Group_RC_Set_Error_24 {
            get {
                // Looked up under resourceCulture. Setting Culture between two reads can give
                // sizes from different cultures.
                object obj = ResourceManager.GetObject("Group_RC_Set_Error_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Group_RC_Set_Error_32 {
            get {
                // A separate GetObject for "Group_RC_Set_Error_32"; this class does not group the
                // sizes into one lookup.
                object obj = ResourceManager.GetObject("Group_RC_Set_Error_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Group_RC_Set_Normal_24 {
            get {
                // Returns null when "Group_RC_Set_Normal_24" is missing from all cultures in the
                // fallback chain.
                object obj = ResourceManager.GetObject("Group_RC_Set_Normal_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Group_RC_Set_Normal_32 {
            get {
                // The last of the Group_RC_Set_ keys; it follows the identical call-and-cast path
                // with "Group_RC_Set_Normal_32".
                object obj = ResourceManager.GetObject("Group_RC_Set_Normal_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon Group_Remote_Controller {
            get {
                // Icon cast for "Group_Remote_Controller", a different key and type from the
                // Group_RC_ Bitmaps above.
                object obj = ResourceManager.GetObject("Group_Remote_Controller", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon Group_Remote_Controller_Alarm {
            get {
                // Icon lookup for "Group_Remote_Controller_Alarm"; a Bitmap stored under it would
                // throw at the cast.
                object obj = ResourceManager.GetObject("Group_Remote_Controller_Alarm", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon Group_Remote_Controller_Error {
            get {
                // "Group_Remote_Controller_Error" is read as an Icon and gives null when absent.
                object obj = ResourceManager.GetObject("Group_Remote_Controller_Error", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon Group_Remote_Controller_Manual {
            get {
                // Same Icon path for "Group_Remote_Controller_Manual", using the shared culture at
                // call time.
                object obj = ResourceManager.GetObject("Group_Remote_Controller_Manual", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap header {
            get {
                // Key "header" is lower-case and distinct from "Report_header", "img_error_head"
                // and the img_header keys.
                object obj = ResourceManager.GetObject("header", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap help {
            get {
                // "help" is a Bitmap, while "helpICO" below is an Icon. They are two keys with two
                // different stored types.
                object obj = ResourceManager.GetObject("help", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon helpICO {
            get {
                // The ICO suffix is part of the key "helpICO". The Icon cast requires the entry
                // itself to be an Icon.
                object obj = ResourceManager.GetObject("helpICO", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_arrow_l {
            get {
                // Bitmap lookup for "img_arrow_l"; "img_arrow_r" is fetched separately by the next
                // property.
                object obj = ResourceManager.GetObject("img_arrow_l", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_arrow_r {
            get {
                // Returns null if "img_arrow_r" is absent, independent of the "img_arrow_l"
                // result.
                object obj = ResourceManager.GetObject("img_arrow_r", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_BranchBox2 {
            get {
                // "img_BranchBox2" is the base key of four entries whose suffixes are "_base",
                // "_L" and "_L_hor".
                object obj = ResourceManager.GetObject("img_BranchBox2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_BranchBox2_base {
            get {
                // "img_BranchBox2_base" is looked up on its own; reading it never loads
                // "img_BranchBox2".
                object obj = ResourceManager.GetObject("img_BranchBox2_base", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_BranchBox2_L {
            get {
                // The suffix "_L" is upper-case, and a resx key ending in "_l" would not match by
                // default.
                object obj = ResourceManager.GetObject("img_BranchBox2_L", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_BranchBox2_L_hor {
            get {
                // "img_BranchBox2_L_hor" mixes cases within the key, and every character must
                // match.
                object obj = ResourceManager.GetObject("img_BranchBox2_L_hor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_BranchBox3 {
            get {
                // "img_BranchBox3" has the same four-key layout as the BranchBox2 set, with the
                // digit 3 in each key.
                object obj = ResourceManager.GetObject("img_BranchBox3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_BranchBox3_base {
            get {
                // Bitmap lookup for "img_BranchBox3_base"; it returns null when missing.
                object obj = ResourceManager.GetObject("img_BranchBox3_base", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_BranchBox3_L {
            get {
                // Separate key from "img_BranchBox2_L"; only the digit tells the two literals
                // apart.
                object obj = ResourceManager.GetObject("img_BranchBox3_L", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_BranchBox3_L_hor {
            get {
                // Same call-and-cast path as its BranchBox2 counterpart, keyed
                // "img_BranchBox3_L_hor".
                object obj = ResourceManager.GetObject("img_BranchBox3_L_hor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_DXK_1 {
            get {
                // "img_DXK_1" and "img_DXK_2" are numbered keys, each fetched independently.
                object obj = ResourceManager.GetObject("img_DXK_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_DXK_2 {
            get {
                // Bitmap cast for "img_DXK_2"; a different stored type throws
                // InvalidCastException.
                object obj = ResourceManager.GetObject("img_DXK_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_DXK_mark {
            get {
                // "img_DXK_mark" uses a lower-case m, matching the other img_*_mark keys but not
                // "Ftu_Mark" or "OAU_Mark".
                object obj = ResourceManager.GetObject("img_DXK_mark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_DXKOAU_mark {
            get {
                // Looked up under "img_DXKOAU_mark", which is separate from "img_DXK_mark" despite
                // the shared prefix.
                object obj = ResourceManager.GetObject("img_DXKOAU_mark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon img_error_head {
            get {
                // Despite the img_ prefix, "img_error_head" is cast to Icon, so its entry must be
                // stored as an Icon.
                object obj = ResourceManager.GetObject("img_error_head", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_Ftu_mark {
            get {
                // A Bitmap read keyed "img_Ftu_mark"; case differs from "Ftu_Mark", and the two
                // are separate entries.
                object obj = ResourceManager.GetObject("img_Ftu_mark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_header6 {
            get {
                // "img_header6" has siblings with "_alm" and "_hor" suffixes, each fetched by its
                // own property.
                object obj = ResourceManager.GetObject("img_header6", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_header6_alm {
            get {
                // Bitmap lookup for "img_header6_alm"; it returns null if the entry is absent in
                // every culture tried.
                object obj = ResourceManager.GetObject("img_header6_alm", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_header6_hor {
            get {
                // Independent of "img_header6" and "img_header6_alm", with the key
                // "img_header6_hor".
                object obj = ResourceManager.GetObject("img_header6_hor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_header8 {
            get {
                // "img_header8" differs from "img_header6" only by its digit, and the two are
                // looked up separately.
                object obj = ResourceManager.GetObject("img_header8", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_header8_alm {
            get {
                // Same path as the header6 alm read, with the key "img_header8_alm".
                object obj = ResourceManager.GetObject("img_header8_alm", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_header8_hor {
            get {
                // Bitmap cast for "img_header8_hor"; no processing follows the cast.
                object obj = ResourceManager.GetObject("img_header8_hor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_indoor_mark {
            get {
                // Key "img_indoor_mark" is lower-case, so a capitalised resx name would leave this
                // property returning null.
                object obj = ResourceManager.GetObject("img_indoor_mark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_outdoor_1 {
            get {
                // "img_outdoor_1" starts a numbered run of three keys, each read independently.
                object obj = ResourceManager.GetObject("img_outdoor_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_outdoor_2 {
            get {
                // One GetObject call per read for "img_outdoor_2".
                object obj = ResourceManager.GetObject("img_outdoor_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_outdoor_3 {
            get {
                // Returns null when "img_outdoor_3" is missing, whatever the other numbered keys
                // resolve to.
                object obj = ResourceManager.GetObject("img_outdoor_3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_outdoor_FM_1 {
            get {
                // "img_outdoor_FM_1" is separate from "img_outdoor_1"; the FM part is part of the
                // exact key.
                object obj = ResourceManager.GetObject("img_outdoor_FM_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_outdoor_j_1 {
            get {
                // "img_outdoor_j_1" starts a second numbered run of three, distinct from the plain
                // img_outdoor_ keys.
                object obj = ResourceManager.GetObject("img_outdoor_j_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_outdoor_j_2 {
            get {
                // Bitmap lookup for "img_outdoor_j_2" through the cached manager.
                object obj = ResourceManager.GetObject("img_outdoor_j_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_outdoor_j_3 {
            get {
                // Same path as the other j keys, with the literal "img_outdoor_j_3".
                object obj = ResourceManager.GetObject("img_outdoor_j_3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_position_high {
            get {
                // "img_position_high" is one of three img_position_ keys, and each is fetched on
                // its own.
                object obj = ResourceManager.GetObject("img_position_high", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_position_low {
            get {
                // Bitmap cast for "img_position_low"; the entry must not be an Icon.
                object obj = ResourceManager.GetObject("img_position_low", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_position_same {
            get {
                // Returns null if "img_position_same" is absent, rather than falling back to the
                // high or low image.
                object obj = ResourceManager.GetObject("img_position_same", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_rb_none_unit {
            get {
                // "img_rb_none_unit" has no digit after rb, unlike the rb1 and rb4 keys below.
                object obj = ResourceManager.GetObject("img_rb_none_unit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_rb_none_unit_alm {
            get {
                // Bitmap lookup for "img_rb_none_unit_alm", using the short "alm" suffix.
                object obj = ResourceManager.GetObject("img_rb_none_unit_alm", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_rb_none_unit_selected {
            get {
                // "img_rb_none_unit_selected" is read independently of its base key.
                object obj = ResourceManager.GetObject("img_rb_none_unit_selected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_rb1_unit {
            get {
                // "img_rb1_unit" is a Bitmap, while several of its suffixed siblings below are
                // Icons, so the cast differs per key.
                object obj = ResourceManager.GetObject("img_rb1_unit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon img_rb1_unit_Alarm {
            get {
                // "img_rb1_unit_Alarm" is cast to Icon and differs from the Bitmap key
                // "img_rb1_unit_alm" below in both spelling and stored type.
                object obj = ResourceManager.GetObject("img_rb1_unit_Alarm", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_rb1_unit_alm {
            get {
                // Read as a Bitmap under "img_rb1_unit_alm". Confusing it with the Icon
                // "img_rb1_unit_Alarm" would return a different object and type.
                object obj = ResourceManager.GetObject("img_rb1_unit_alm", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon img_rb1_unit_error {
            get {
                // Icon lookup for "img_rb1_unit_error", lower-case throughout.
                object obj = ResourceManager.GetObject("img_rb1_unit_error", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon img_rb1_unit_manual {
            get {
                // "img_rb1_unit_manual" is read as an Icon; a Bitmap stored there throws at the
                // cast.
                object obj = ResourceManager.GetObject("img_rb1_unit_manual", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon img_rb1_unit_normal {
            get {
                // Icon cast for "img_rb1_unit_normal", while the plain "img_rb1_unit" is a Bitmap.
                object obj = ResourceManager.GetObject("img_rb1_unit_normal", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_rb1_unit_selected {
            get {
                // "img_rb1_unit_selected" returns to a Bitmap cast, like the base rb1 key.
                object obj = ResourceManager.GetObject("img_rb1_unit_selected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_rb4_unit {
            get {
                // "img_rb4_unit" mirrors "img_rb1_unit" with the digit 4 and is also a Bitmap.
                object obj = ResourceManager.GetObject("img_rb4_unit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon img_rb4_unit_Alarm {
            get {
                // Icon key "img_rb4_unit_Alarm", distinct from the Bitmap "img_rb4_unit_alm" that
                // follows.
                object obj = ResourceManager.GetObject("img_rb4_unit_Alarm", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_rb4_unit_alm {
            get {
                // Bitmap cast for "img_rb4_unit_alm", even though its capitalised sibling is an
                // Icon.
                object obj = ResourceManager.GetObject("img_rb4_unit_alm", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon img_rb4_unit_error {
            get {
                // "img_rb4_unit_error" is an Icon. The separate "img_rb4_unit_error1" below is a
                // Bitmap.
                object obj = ResourceManager.GetObject("img_rb4_unit_error", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_rb4_unit_error1 {
            get {
                // The trailing 1 makes "img_rb4_unit_error1" a Bitmap key distinct from the Icon
                // "img_rb4_unit_error".
                object obj = ResourceManager.GetObject("img_rb4_unit_error1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon img_rb4_unit_manual {
            get {
                // Icon lookup for "img_rb4_unit_manual"; it returns null when missing.
                object obj = ResourceManager.GetObject("img_rb4_unit_manual", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon img_rb4_unit_normal {
            get {
                // "img_rb4_unit_normal" is an Icon, while "img_rb4_unit_normal1" below is a
                // Bitmap.
                object obj = ResourceManager.GetObject("img_rb4_unit_normal", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_rb4_unit_normal1 {
            get {
                // Bitmap cast for "img_rb4_unit_normal1"; the digit separates it from the Icon key
                // above.
                object obj = ResourceManager.GetObject("img_rb4_unit_normal1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_rb4_unit_selected {
            get {
                // "img_rb4_unit_selected" is a Bitmap, as is its rb1 counterpart.
                object obj = ResourceManager.GetObject("img_rb4_unit_selected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon img_remocon {
            get {
                // "img_remocon" is cast to Icon, unlike most img_ keys, so its entry must be
                // stored as an Icon.
                object obj = ResourceManager.GetObject("img_remocon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap img_separater {
            get {
                // Key spelled "img_separater"; the literal must match the resx name exactly for a
                // non-null result.
                object obj = ResourceManager.GetObject("img_separater", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap indoor_add {
            get {
                // "indoor_add" is a Bitmap, and "indoor_add_Icon" below is a separate Icon key.
                object obj = ResourceManager.GetObject("indoor_add", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon indoor_add_Icon {
            get {
                // The _Icon suffix belongs to the key itself, and the cast requires the stored
                // object to be an Icon.
                object obj = ResourceManager.GetObject("indoor_add_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap indoor_copy {
            get {
                // Bitmap lookup for "indoor_copy"; each read issues a new GetObject call.
                object obj = ResourceManager.GetObject("indoor_copy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Indoor_Detail {
            get {
                // "Indoor_Detail" starts with a capital I, unlike "indoor_add" and "indoor_copy",
                // and the case-sensitive lookup keeps them apart.
                object obj = ResourceManager.GetObject("Indoor_Detail", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap indoor_update {
            get {
                // "indoor_update" is a Bitmap, while "indoor_update_Icon" below holds the Icon
                // form.
                object obj = ResourceManager.GetObject("indoor_update", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon indoor_update_Icon {
            get {
                // Icon cast for "indoor_update_Icon"; a Bitmap there would throw
                // InvalidCastException.
                object obj = ResourceManager.GetObject("indoor_update_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon Indr_Alarm {
            get {
                // "Indr_Alarm" is an Icon key with the short Indr prefix, separate from every
                // indoor_ key.
                object obj = ResourceManager.GetObject("Indr_Alarm", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon Indr_Discon {
            get {
                // Icon lookup for "Indr_Discon"; it returns null when the entry is absent.
                object obj = ResourceManager.GetObject("Indr_Discon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon Indr_Err {
            get {
                // Uses the short suffix "Err", so the resx key must read "Indr_Err" exactly.
                object obj = ResourceManager.GetObject("Indr_Err", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon Indr_Manual {
            get {
                // Icon cast for "Indr_Manual", resolved under resourceCulture at call time.
                object obj = ResourceManager.GetObject("Indr_Manual", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon Indr_Normal {
            get {
                // "Indr_Normal" is an Icon like the other Indr_ keys.
                object obj = ResourceManager.GetObject("Indr_Normal", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap label_ind {
            get {
                // "label_ind" is the base of several label_ind_ keys that differ only by suffix.
                object obj = ResourceManager.GetObject("label_ind", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap label_ind_DXK {
            get {
                // "label_ind_DXK" keeps the suffix upper-case, and a lower-case resx name would
                // not match.
                object obj = ResourceManager.GetObject("label_ind_DXK", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap label_ind_Ftu {
            get {
                // Bitmap lookup for "label_ind_Ftu", with mixed case in the suffix.
                object obj = ResourceManager.GetObject("label_ind_Ftu", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap label_ind_j {
            get {
                // "label_ind_j" uses a lower-case j, and it is a separate entry from
                // "label_out_j".
                object obj = ResourceManager.GetObject("label_ind_j", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap label_ind_OAU {
            get {
                // Same call-and-cast path, keyed "label_ind_OAU".
                object obj = ResourceManager.GetObject("label_ind_OAU", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap label_out_j {
            get {
                // "label_out_j" is independent of "label_ind_j" despite the shared ending.
                object obj = ResourceManager.GetObject("label_out_j", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap label_Outdr {
            get {
                // "label_Outdr" capitalises the O, unlike "label_out_j", and the lookup is
                // case-sensitive by default.
                object obj = ResourceManager.GetObject("label_Outdr", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Mbtn_menu {
            get {
                // "Mbtn_menu" starts the Mbtn_ keys, each of which is read by its own property.
                object obj = ResourceManager.GetObject("Mbtn_menu", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Mbtn_off {
            get {
                // Bitmap cast for "Mbtn_off"; a missing entry gives null rather than "Mbtn_on".
                object obj = ResourceManager.GetObject("Mbtn_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Mbtn_on {
            get {
                // Looked up independently of "Mbtn_off", under the key "Mbtn_on".
                object obj = ResourceManager.GetObject("Mbtn_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Modbus_Add_24 {
            get {
                // "Modbus_Add_24" has only the _24 form, like the other _Add_ keys in this class.
                object obj = ResourceManager.GetObject("Modbus_Add_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Modbus_Alarm_24 {
            get {
                // Bitmap lookup for "Modbus_Alarm_24", which is separate from its _32 size.
                object obj = ResourceManager.GetObject("Modbus_Alarm_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Modbus_Alarm_32 {
            get {
                // "Modbus_Alarm_32" can resolve or be null on its own.
                object obj = ResourceManager.GetObject("Modbus_Alarm_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Modbus_Discon_24 {
            get {
                // Same manager, culture and cast as the other Modbus_ keys, with the literal
                // "Modbus_Discon_24".
                object obj = ResourceManager.GetObject("Modbus_Discon_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Modbus_Discon_32 {
            get {
                // Bitmap cast for "Modbus_Discon_32"; a wrong stored type throws.
                object obj = ResourceManager.GetObject("Modbus_Discon_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Modbus_Error_24 {
            get {
                // The Modbus_ keys spell "Error" in full, so the literal is "Modbus_Error_24".
                object obj = ResourceManager.GetObject("Modbus_Error_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Modbus_Error_32 {
            get {
                // One GetObject call per read for "Modbus_Error_32".
                object obj = ResourceManager.GetObject("Modbus_Error_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Modbus_Normal_24 {
            get {
                // Returns null when "Modbus_Normal_24" is absent in every culture tried.
                object obj = ResourceManager.GetObject("Modbus_Normal_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Modbus_Normal_32 {
            get {
                // The last Modbus_ key, "Modbus_Normal_32", is fetched the same way.
                object obj = ResourceManager.GetObject("Modbus_Normal_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon NetworkConvertor {
            get {
                // "NetworkConvertor" is cast to Icon and is spelled exactly as the resx key must
                // be.
                object obj = ResourceManager.GetObject("NetworkConvertor", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon NetworkConvertor_Alarm {
            get {
                // Icon lookup for "NetworkConvertor_Alarm", separate from the Bitmap
                // "NW_Conv_Alarm_24" and "NW_Conv_Alarm_32".
                object obj = ResourceManager.GetObject("NetworkConvertor_Alarm", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon NetworkConvertor_Error {
            get {
                // "NetworkConvertor_Error" must be stored as an Icon, or this cast throws.
                object obj = ResourceManager.GetObject("NetworkConvertor_Error", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon NetworkConvertor_Manual {
            get {
                // Icon cast for "NetworkConvertor_Manual", resolved with the shared culture.
                object obj = ResourceManager.GetObject("NetworkConvertor_Manual", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon Newprj {
            get {
                // "Newprj" is an Icon key; a missing entry reaches callers as null.
                object obj = ResourceManager.GetObject("Newprj", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap NW_Conv_Alarm_24 {
            get {
                // "NW_Conv_Alarm_24" is a Bitmap key unrelated in the lookup to the
                // NetworkConvertor Icons.
                object obj = ResourceManager.GetObject("NW_Conv_Alarm_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap NW_Conv_Alarm_32 {
            get {
                // Separate from its _24 sibling, under the key "NW_Conv_Alarm_32".
                object obj = ResourceManager.GetObject("NW_Conv_Alarm_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap NW_Conv_Discon_24 {
            get {
                // Bitmap lookup for "NW_Conv_Discon_24" through the cached manager.
                object obj = ResourceManager.GetObject("NW_Conv_Discon_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap NW_Conv_Discon_32 {
            get {
                // "NW_Conv_Discon_32" can be null even when the _24 form exists.
                object obj = ResourceManager.GetObject("NW_Conv_Discon_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap NW_Conv_Error_24 {
            get {
                // Uses "Error" in full, so the literal reads "NW_Conv_Error_24".
                object obj = ResourceManager.GetObject("NW_Conv_Error_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap NW_Conv_Error_32 {
            get {
                // Bitmap cast for "NW_Conv_Error_32"; an Icon stored there would throw.
                object obj = ResourceManager.GetObject("NW_Conv_Error_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap NW_Conv_Normal_24 {
            get {
                // One GetObject call per read for "NW_Conv_Normal_24".
                object obj = ResourceManager.GetObject("NW_Conv_Normal_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap NW_Conv_Normal_32 {
            get {
                // Same path as the _24 form, with the key "NW_Conv_Normal_32".
                object obj = ResourceManager.GetObject("NW_Conv_Normal_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap OAU_add {
            get {
                // "OAU_add" is a Bitmap with a lower-case suffix, like "DXK_add" and "Ftu_add".
                object obj = ResourceManager.GetObject("OAU_add", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap OAU_copy {
            get {
                // Bitmap lookup for "OAU_copy"; it returns null if absent.
                object obj = ResourceManager.GetObject("OAU_copy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon OAU_Discon {
            get {
                // "OAU_Discon" switches to an Icon cast, as the other _Discon keys of these
                // short-prefix sets do.
                object obj = ResourceManager.GetObject("OAU_Discon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon OAU_Err {
            get {
                // Icon lookup for "OAU_Err", using the short "Err" suffix.
                object obj = ResourceManager.GetObject("OAU_Err", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon OAU_Manual {
            get {
                // "OAU_Manual" is an Icon, fetched under resourceCulture at call time.
                object obj = ResourceManager.GetObject("OAU_Manual", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap OAU_Mark {
            get {
                // "OAU_Mark" is a Bitmap with a capital M, and a separate key from
                // "img_DXKOAU_mark".
                object obj = ResourceManager.GetObject("OAU_Mark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap OAU_update {
            get {
                // Bitmap cast for "OAU_update"; each read issues its own lookup.
                object obj = ResourceManager.GetObject("OAU_update", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon Open {
            get {
                // "Open" is an Icon key, and a Bitmap stored under it would throw
                // InvalidCastException.
                object obj = ResourceManager.GetObject("Open", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap outdoor_add {
            get {
                // "outdoor_add" is a Bitmap, and "outdoor_add_Icon" below is the separate Icon
                // form.
                object obj = ResourceManager.GetObject("outdoor_add", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon outdoor_add_Icon {
            get {
                // The _Icon suffix is part of the key, and the entry must deserialize as an Icon.
                object obj = ResourceManager.GetObject("outdoor_add_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap outdoor_copy {
            get {
                // Bitmap lookup for "outdoor_copy"; it returns null when missing.
                object obj = ResourceManager.GetObject("outdoor_copy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap outdoor_update {
            get {
                // "outdoor_update" is a Bitmap, while its _Icon counterpart below is an Icon.
                object obj = ResourceManager.GetObject("outdoor_update", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon outdoor_update_Icon {
            get {
                // Icon cast for "outdoor_update_Icon"; the wrong stored type throws.
                object obj = ResourceManager.GetObject("outdoor_update_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon Outdr_Alarm {
            get {
                // "Outdr_Alarm" is an Icon key with the short Outdr prefix, distinct from the
                // outdoor_ keys.
                object obj = ResourceManager.GetObject("Outdr_Alarm", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon Outdr_Discon {
            get {
                // Icon lookup for "Outdr_Discon", resolved with the shared culture.
                object obj = ResourceManager.GetObject("Outdr_Discon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon Outdr_Err {
            get {
                // The short "Err" suffix is part of the exact key "Outdr_Err".
                object obj = ResourceManager.GetObject("Outdr_Err", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon Outdr_Manual {
            get {
                // Icon cast for "Outdr_Manual"; it returns null when the key resolves nowhere.
                object obj = ResourceManager.GetObject("Outdr_Manual", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon Outdr_Normal {
            get {
                // "Outdr_Normal" follows the same Icon path as the other Outdr_ keys.
                object obj = ResourceManager.GetObject("Outdr_Normal", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon Outer_Parcial {
            get {
                // The key is spelled "Outer_Parcial" and must match the resx entry exactly; it is
                // read as an Icon.
                object obj = ResourceManager.GetObject("Outer_Parcial", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap p_combine {
            get {
                // "p_combine" is a Bitmap and a separate key from "w_combine" at the end of the
                // class.
                object obj = ResourceManager.GetObject("p_combine", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap p_release {
            get {
                // Bitmap lookup for "p_release", independent of "p_combine" and "w_release".
                object obj = ResourceManager.GetObject("p_release", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon pen {
            get {
                // Reads the key "pen" and casts it to Icon; an entry of another type throws at the
                // cast.
                object obj = ResourceManager.GetObject("pen", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap PpDelete {
            get {
                // "PpDelete" uses camel case after the Pp prefix, and the lookup requires that
                // exact case.
                object obj = ResourceManager.GetObject("PpDelete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap PpInsert {
            get {
                // Bitmap cast for "PpInsert"; it returns null if the entry is absent.
                object obj = ResourceManager.GetObject("PpInsert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap PpSubMenu {
            get {
                // One GetObject call per read for "PpSubMenu".
                object obj = ResourceManager.GetObject("PpSubMenu", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap PpUndo {
            get {
                // "PpUndo" is a different key from the plain "Undo" read near the end of the
                // class.
                object obj = ResourceManager.GetObject("PpUndo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon Pref {
            get {
                // "Pref" is an Icon key; a Bitmap stored there would throw InvalidCastException.
                object obj = ResourceManager.GetObject("Pref", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon Remocon_Discon {
            get {
                // "Remocon_Discon" is read as an Icon, separate from the Icon key "img_remocon".
                object obj = ResourceManager.GetObject("Remocon_Discon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon Report_header {
            get {
                // "Report_header" is an Icon, while the plain "header" key above is a Bitmap.
                object obj = ResourceManager.GetObject("Report_header", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Reset {
            get {
                // Bitmap lookup for "Reset", which starts with a capital R, so the resx key must
                // match that case.
                object obj = ResourceManager.GetObject("Reset", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon Save {
            get {
                // "Save" is an Icon key, and a separate entry from the lower-case "saveas".
                object obj = ResourceManager.GetObject("Save", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon saveas {
            get {
                // Icon cast for "saveas"; it returns null when absent from every culture tried.
                object obj = ResourceManager.GetObject("saveas", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Signal_Amp_Add_24 {
            get {
                // "Signal_Amp_Add_24" has only the _24 form, like the other _Add_ keys.
                object obj = ResourceManager.GetObject("Signal_Amp_Add_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Signal_Amp_Alarm_24 {
            get {
                // Bitmap lookup for "Signal_Amp_Alarm_24", separate from the Icon
                // "Signal_Amplifier_Alarm".
                object obj = ResourceManager.GetObject("Signal_Amp_Alarm_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Signal_Amp_Alarm_32 {
            get {
                // "Signal_Amp_Alarm_32" is resolved independently of its _24 sibling.
                object obj = ResourceManager.GetObject("Signal_Amp_Alarm_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Signal_Amp_Discon_24 {
            get {
                // Same call-and-cast path, keyed "Signal_Amp_Discon_24".
                object obj = ResourceManager.GetObject("Signal_Amp_Discon_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Signal_Amp_Discon_32 {
            get {
                // Bitmap cast for "Signal_Amp_Discon_32"; a wrong stored type throws.
                object obj = ResourceManager.GetObject("Signal_Amp_Discon_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Signal_Amp_Error_24 {
            get {
                // Uses "Error" in full, giving the literal "Signal_Amp_Error_24".
                object obj = ResourceManager.GetObject("Signal_Amp_Error_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Signal_Amp_Error_32 {
            get {
                // One GetObject call per read for "Signal_Amp_Error_32".
                object obj = ResourceManager.GetObject("Signal_Amp_Error_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Signal_Amp_Normal_24 {
            get {
                // Returns null when "Signal_Amp_Normal_24" is missing.
                object obj = ResourceManager.GetObject("Signal_Amp_Normal_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Signal_Amp_Normal_32 {
            get {
                // Last of the Signal_Amp_ Bitmaps, fetched under "Signal_Amp_Normal_32".
                object obj = ResourceManager.GetObject("Signal_Amp_Normal_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon Signal_Amplifier {
            get {
                // "Signal_Amplifier" is read as an Icon, a different key and type from the
                // Signal_Amp_ Bitmaps.
                object obj = ResourceManager.GetObject("Signal_Amplifier", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon Signal_Amplifier_Alarm {
            get {
                // Icon lookup for "Signal_Amplifier_Alarm"; a Bitmap there would throw.
                object obj = ResourceManager.GetObject("Signal_Amplifier_Alarm", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon Signal_Amplifier_Error {
            get {
                // "Signal_Amplifier_Error" is cast to Icon and returns null when absent.
                object obj = ResourceManager.GetObject("Signal_Amplifier_Error", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon Signal_Amplifier_Manual {
            get {
                // Icon path for "Signal_Amplifier_Manual", using the shared culture.
                object obj = ResourceManager.GetObject("Signal_Amplifier_Manual", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap SysCon_Add_24 {
            get {
                // "SysCon_Add_24" is a Bitmap key with only the _24 form.
                object obj = ResourceManager.GetObject("SysCon_Add_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap SysCon_Alarm_24 {
            get {
                // Separate from the Icon "System_Controller_Alarm"; this key is "SysCon_Alarm_24".
                object obj = ResourceManager.GetObject("SysCon_Alarm_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap SysCon_Alarm_32 {
            get {
                // "SysCon_Alarm_32" can be null while its _24 form resolves.
                object obj = ResourceManager.GetObject("SysCon_Alarm_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap SysCon_Discon_24 {
            get {
                // Bitmap lookup for "SysCon_Discon_24" through the cached manager.
                object obj = ResourceManager.GetObject("SysCon_Discon_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap SysCon_Discon_32 {
            get {
                // Same path as the _24 form, keyed "SysCon_Discon_32".
                object obj = ResourceManager.GetObject("SysCon_Discon_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap SysCon_Error_24 {
            get {
                // Uses "Error" in full, giving the literal "SysCon_Error_24".
                object obj = ResourceManager.GetObject("SysCon_Error_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap SysCon_Error_32 {
            get {
                // Bitmap cast for "SysCon_Error_32"; an Icon stored here throws.
                object obj = ResourceManager.GetObject("SysCon_Error_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap SysCon_Normal_24 {
            get {
                // One GetObject call per read for "SysCon_Normal_24".
                object obj = ResourceManager.GetObject("SysCon_Normal_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap SysCon_Normal_32 {
            get {
                // Returns null if "SysCon_Normal_32" is absent, independent of the _24 read.
                object obj = ResourceManager.GetObject("SysCon_Normal_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon System_Controller {
            get {
                // "System_Controller" is an Icon, a separate key and type from the SysCon_
                // Bitmaps.
                object obj = ResourceManager.GetObject("System_Controller", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon System_Controller_Alarm {
            get {
                // Icon lookup for "System_Controller_Alarm"; the wrong stored type throws.
                object obj = ResourceManager.GetObject("System_Controller_Alarm", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon System_Controller_Error {
            get {
                // "System_Controller_Error" returns null when missing and is cast to Icon.
                object obj = ResourceManager.GetObject("System_Controller_Error", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon System_Controller_Lite {
            get {
                // "System_Controller_Lite" is its own Icon key, not a variant derived from
                // "System_Controller".
                object obj = ResourceManager.GetObject("System_Controller_Lite", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon System_Controller_Lite_Alarm {
            get {
                // Icon cast for "System_Controller_Lite_Alarm", resolved independently of the
                // non-Lite alarm key.
                object obj = ResourceManager.GetObject("System_Controller_Lite_Alarm", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon System_Controller_Lite_Error {
            get {
                // Same Icon path, keyed "System_Controller_Lite_Error".
                object obj = ResourceManager.GetObject("System_Controller_Lite_Error", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon System_Controller_Lite_Manual {
            get {
                // "System_Controller_Lite_Manual" is fetched with the shared culture at call time.
                object obj = ResourceManager.GetObject("System_Controller_Lite_Manual", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon System_Controller_Manual {
            get {
                // Icon lookup for "System_Controller_Manual", separate from its Lite counterpart.
                object obj = ResourceManager.GetObject("System_Controller_Manual", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon Touch_Panel {
            get {
                // "Touch_Panel" with an underscore is an Icon key, distinct from the TouchPanel_
                // Bitmaps below.
                object obj = ResourceManager.GetObject("Touch_Panel", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon Touch_Panel_Alarm {
            get {
                // Icon cast for "Touch_Panel_Alarm"; it returns null when absent.
                object obj = ResourceManager.GetObject("Touch_Panel_Alarm", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon Touch_Panel_Error {
            get {
                // "Touch_Panel_Error" must be stored as an Icon, or this read throws.
                object obj = ResourceManager.GetObject("Touch_Panel_Error", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon Touch_Panel_Manual {
            get {
                // Icon path for "Touch_Panel_Manual", using resourceCulture at call time.
                object obj = ResourceManager.GetObject("Touch_Panel_Manual", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap TouchPanel_Add_24 {
            get {
                // "TouchPanel_Add_24" has no underscore inside TouchPanel, so it does not match
                // the Touch_Panel keys.
                object obj = ResourceManager.GetObject("TouchPanel_Add_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap TouchPanel_Alarm_24 {
            get {
                // Bitmap lookup for "TouchPanel_Alarm_24", separate from the Icon
                // "Touch_Panel_Alarm".
                object obj = ResourceManager.GetObject("TouchPanel_Alarm_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap TouchPanel_Alarm_32 {
            get {
                // "TouchPanel_Alarm_32" resolves independently of its _24 size.
                object obj = ResourceManager.GetObject("TouchPanel_Alarm_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap TouchPanel_Discon_24 {
            get {
                // Same call-and-cast path, keyed "TouchPanel_Discon_24".
                object obj = ResourceManager.GetObject("TouchPanel_Discon_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap TouchPanel_Discon_32 {
            get {
                // Bitmap cast for "TouchPanel_Discon_32"; a wrong stored type throws.
                object obj = ResourceManager.GetObject("TouchPanel_Discon_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap TouchPanel_Error_24 {
            get {
                // Uses "Error" in full, giving the literal "TouchPanel_Error_24".
                object obj = ResourceManager.GetObject("TouchPanel_Error_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap TouchPanel_Error_32 {
            get {
                // One GetObject call per read for "TouchPanel_Error_32".
                object obj = ResourceManager.GetObject("TouchPanel_Error_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap TouchPanel_Normal_24 {
            get {
                // Returns null when "TouchPanel_Normal_24" is missing from every culture tried.
                object obj = ResourceManager.GetObject("TouchPanel_Normal_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap TouchPanel_Normal_32 {
            get {
                // Last of the TouchPanel_ keys, fetched under "TouchPanel_Normal_32".
                object obj = ResourceManager.GetObject("TouchPanel_Normal_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap trash {
            get {
                // "trash" is lower-case and a separate key from "trash_NetConOtdr".
                object obj = ResourceManager.GetObject("trash", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap trash_NetConOtdr {
            get {
                // Bitmap lookup for "trash_NetConOtdr", independent of the plain "trash" entry.
                object obj = ResourceManager.GetObject("trash_NetConOtdr", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap ts_CoolingOnly {
            get {
                // "ts_CoolingOnly" begins the ts_ keys, each of which is read by its own property.
                object obj = ResourceManager.GetObject("ts_CoolingOnly", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap ts_EditRB4 {
            get {
                // Bitmap cast for "ts_EditRB4"; the RB4 part is upper-case in this key.
                object obj = ResourceManager.GetObject("ts_EditRB4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap ts_Joint {
            get {
                // One GetObject call per read for "ts_Joint".
                object obj = ResourceManager.GetObject("ts_Joint", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap ts_RB1 {
            get {
                // "ts_RB1" and "ts_RB4" differ only by their digit and are looked up separately.
                object obj = ResourceManager.GetObject("ts_RB1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap ts_RB4 {
            get {
                // Returns null if "ts_RB4" is absent, whatever "ts_RB1" resolves to.
                object obj = ResourceManager.GetObject("ts_RB4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap ts_Release {
            get {
                // "ts_Release" is separate from "p_release" and "w_release"; case and prefix both
                // differ.
                object obj = ResourceManager.GetObject("ts_Release", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Undo {
            get {
                // "Undo" is a different key from "PpUndo", so each property reads its own entry.
                object obj = ResourceManager.GetObject("Undo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Unit_update {
            get {
                // Bitmap lookup for "Unit_update", which has a capital U unlike the other _update
                // keys.
                object obj = ResourceManager.GetObject("Unit_update", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap up {
            get {
                // Reads the key "up" and casts it to Bitmap; it is separate from "updown".
                object obj = ResourceManager.GetObject("up", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap updown {
            get {
                // "updown" is a single key, not a combination of the "up" and "down" entries.
                object obj = ResourceManager.GetObject("updown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon useroption {
            get {
                // "useroption" is an Icon key; a Bitmap stored there throws at the cast.
                object obj = ResourceManager.GetObject("useroption", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Icon) に類似した型 System.Drawing.Icon のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon useroption2 {
            get {
                // "useroption2" is an independent Icon key, and the digit is part of its name.
                object obj = ResourceManager.GetObject("useroption2", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap VRF_Add_24 {
            get {
                // "VRF_Add_24" has only the _24 form, like the other _Add_ keys.
                object obj = ResourceManager.GetObject("VRF_Add_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap VRF_Alarm_24 {
            get {
                // The VRF_ keys run to a third size, so "VRF_Alarm_24" is the smallest of three
                // alarm keys.
                object obj = ResourceManager.GetObject("VRF_Alarm_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap VRF_Alarm_32 {
            get {
                // "VRF_Alarm_32" is looked up independently of the _24 and _48 forms.
                object obj = ResourceManager.GetObject("VRF_Alarm_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap VRF_Alarm_48 {
            get {
                // The _48 suffix appears only on VRF_ keys in this class; "VRF_Alarm_48" is
                // fetched on its own.
                object obj = ResourceManager.GetObject("VRF_Alarm_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap VRF_Error_24 {
            get {
                // Bitmap lookup for "VRF_Error_24" through the cached manager.
                object obj = ResourceManager.GetObject("VRF_Error_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap VRF_Error_32 {
            get {
                // "VRF_Error_32" can be null even if the other two sizes resolve.
                object obj = ResourceManager.GetObject("VRF_Error_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap VRF_Error_48 {
            get {
                // Same call-and-cast path, keyed "VRF_Error_48".
                object obj = ResourceManager.GetObject("VRF_Error_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap VRF_Lon_Add_24 {
            get {
                // "VRF_Lon_Add_24" is a separate key from "VRF_Add_24"; the _Lon part is part of
                // the literal.
                object obj = ResourceManager.GetObject("VRF_Lon_Add_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap VRF_Normal_24 {
            get {
                // One GetObject call per read for "VRF_Normal_24".
                object obj = ResourceManager.GetObject("VRF_Normal_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap VRF_Normal_32 {
            get {
                // Bitmap cast for "VRF_Normal_32"; a wrong stored type throws
                // InvalidCastException.
                object obj = ResourceManager.GetObject("VRF_Normal_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap VRF_Normal_48 {
            get {
                // Returns null if "VRF_Normal_48" is absent, independent of the smaller sizes.
                object obj = ResourceManager.GetObject("VRF_Normal_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap w_combine {
            get {
                // "w_combine" is a separate key from "p_combine"; only the prefix letter differs.
                object obj = ResourceManager.GetObject("w_combine", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (Bitmap) に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap w_release {
            get {
                // The final lookup, "w_release", follows the same path: the shared manager and
                // culture, then a Bitmap cast that lets null through.
                object obj = ResourceManager.GetObject("w_release", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
