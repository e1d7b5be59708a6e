/*
 * Keeps the settings of a label sheet as an undoable, serializable data layer: label size and
 * shape, how many labels fit across and down with what spacing, paper and margins, background, and
 * the data source the labels bind to. Each settable property follows one pattern. The public
 * setter builds a UnitUndo with the old value and a private set_ callback, raises
 * PropertyReplaced, then passes the undo to OnBringUnitUndo; the callback reapplies a value
 * without recording a new undo. OnDeserializing seeds defaults for version-tagged optional fields,
 * and OnDeserialized rebuilds missing collections and registers them for undo as the constructor
 * does.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using Fennerel;
using Fennerel.Undo;
using Fennerel.Data;

namespace Fennerel.DataLayers.Lable{
    /// <summary>
    /// Sealed layer whose fields are written by the runtime serializer. Fields marked OptionalField
    /// may be missing in older streams, and the two deserialization callbacks below supply values
    /// for them.
    /// </summary>
    [Serializable]
    [Obfuscation( Exclude = true)]
    public sealed class LableDataLayer :DataLayer{
        #region 绝对指标

		/// <summary>
		/// Default 1 reaches new instances through the initializer. For deserialized objects
		/// OnDeserializing sets the same value, because field initializers do not run when the
		/// serializer creates the object.
		/// </summary>
		[OptionalField(VersionAdded = 2)]
		private int _LableShap = 1;
		/// <summary>
		/// Default corner radius is 3. OnDeserializing repeats it for streams written before this
		/// field existed.
		/// </summary>
		[OptionalField(VersionAdded = 1)]
		private float _FilletRadius = 3;
        /// <summary>
        /// Not version-tagged, yet OnDeserialized still replaces a null value with an empty
        /// collection before registering it for undo.
        /// </summary>
        private DataLayerCollection<IDataLayer> _Elements = new DataLayerCollection<IDataLayer>();
        /// <summary>
        /// Defaults to "Horizontal" in both the initializer and OnDeserializing.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private string _ArrangeDirection = "Horizontal";
        /// <summary>
        /// Added in version 6, so older streams leave it null; OnDeserialized creates an empty
        /// collection in that case.
        /// </summary>
        [OptionalField(VersionAdded = 6)]
        private DataLayerCollection<JoinItem> _JoinItems = new DataLayerCollection<JoinItem>();

		/// <summary>
		/// The setter's order matters. The undo captures _Resolution before the assignment, the
		/// event args carry the old and new values, the field changes, listeners are told, and only
		/// then is the undo passed on. Assigning the current value does nothing, so no empty undo
		/// entries appear.
		/// </summary>
		public int Resolution{
			get{return _Resolution;}
			set{
				if(_Resolution != value){
					// The undo keeps the old value boxed as object, which is why the callback
					// below tests o is int before unboxing it.
					Fennerel.Undo.UnitUndo undo = new Undo.UnitUndo(Undo.UndoKind.PropertySet,Undo.UndoKind.PropertySet,_Resolution,-1,Fennerel.DataLayers.Lable.Properties.Resources.VisualContainer_Resolution);
					undo.SetValue = new Undo.SetValue(this.set_Resolution);
					Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Resolution",_Resolution, value);
					_Resolution = value; 
					this.OnPropertyReplaced(e);
					this.OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}
		/// <summary>
		/// Undo callback: applies o only when it is a boxed int, raises PropertyReplaced but
		/// records no further undo, and returns the value held before, even when o equals it. Any
		/// other type leaves the field alone and returns null. Example: with _Resolution 300 and o
		/// = 600, the field becomes 600 and 300 is returned.
		/// </summary>
		private object set_Resolution(object o){
			if(o is int){
				int temp = _Resolution;
				if(_Resolution != (int)o){
					Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Resolution",_Resolution, o);
					_Resolution = (int)o; 
					this.OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}

		/// <summary>
		/// Same undo pattern for a float. The != test is an exact float comparison, so any
		/// difference, however small, records an undo. Streams older than version 5 load it as 0.
		/// </summary>
		public float VCorrect{
			get{return _VCorrect;}
			set{
				if(_VCorrect != value){
					Fennerel.Undo.UnitUndo undo = new Undo.UnitUndo(Undo.UndoKind.PropertySet,Undo.UndoKind.PropertySet,_VCorrect,-1,Fennerel.DataLayers.Lable.Properties.Resources.VisualContainer_VCorrect);
					undo.SetValue = new Undo.SetValue(this.set_VCorrect);
					Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("VCorrect",_VCorrect, value);
					_VCorrect = value; 
					this.OnPropertyReplaced(e);
					this.OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}
		/// <summary>
		/// Reapplies a boxed float only; a boxed double or int fails the is float test and returns
		/// null without changing anything.
		/// </summary>
		private object set_VCorrect(object o){
			if(o is float){
				float temp = _VCorrect;
				if(_VCorrect != (float)o){
					Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("VCorrect",_VCorrect, o);
					_VCorrect = (float)o; 
					this.OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}

		/// <summary>
		/// Same pattern and rules as VCorrect, with its own undo caption; it also loads as 0 from
		/// streams before version 5.
		/// </summary>
		public float HCorrect{
			get{return _HCorrect;}
			set{
				if(_HCorrect != value){
					Fennerel.Undo.UnitUndo undo = new Undo.UnitUndo(Undo.UndoKind.PropertySet,Undo.UndoKind.PropertySet,_HCorrect,-1,Fennerel.DataLayers.Lable.Properties.Resources.VisualContainer_HCorrect);
					undo.SetValue = new Undo.SetValue(this.set_HCorrect);
					Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("HCorrect",_HCorrect, value);
					_HCorrect = value; 
					this.OnPropertyReplaced(e);
					this.OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}
		/// <summary>
		/// Same callback contract as set_VCorrect: swap in a boxed float and return the previous
		/// value, or return null for any other type.
		/// </summary>
		private object set_HCorrect(object o){
			if(o is float){
				float temp = _HCorrect;
				if(_HCorrect != (float)o){
					Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("HCorrect",_HCorrect, o);
					_HCorrect = (float)o; 
					this.OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}

        /// <summary>
        /// Added in version 5 and not seeded in OnDeserializing, so older streams load it as false.
        /// </summary>
        [OptionalField(VersionAdded=5)]
		private bool _IsGray;
        public bool IsGray
        {
            get { return _IsGray; }
            set
            {
                if (_IsGray != value)
                {
                    Fennerel.Undo.UnitUndo undo = new Undo.UnitUndo(Undo.UndoKind.PropertySet, Undo.UndoKind.PropertySet, _IsGray, -1, Fennerel.DataLayers.Lable.Properties.Resources.Element_IsGray);
                    undo.SetValue = new Undo.SetValue(this.set_IsGray);
                    Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsGray", _IsGray, value);
                    _IsGray = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Accepts only a boxed bool. The returned previous value is itself boxed, so a false
        /// result is a non-null object, distinct from the null that signals a rejected argument.
        /// </summary>
        private object set_IsGray(object o)
        {
            if (o is bool)
            {
                bool temp = _IsGray;
                if (_IsGray != (bool)o)
                {
                    Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsGray", _IsGray, o);
                    _IsGray = (bool)o;
                    this.OnPropertyReplaced(e);
                }
                return temp;
            }
            return null;
        }

        /// <summary>
        /// Version 4 field with no default, so it is null both in new instances and in older
        /// streams.
        /// </summary>
        [OptionalField(VersionAdded=4)]
		private string _SQLCode;
        /// <summary>
        /// Compares with the string != operator, so equal text held in different string instances
        /// records no undo. Null and the empty string count as different values.
        /// </summary>
        public string SQLCode{
			get{return _SQLCode;}
			set{
				if(_SQLCode != value){
					Fennerel.Undo.UnitUndo undo = new Undo.UnitUndo(Undo.UndoKind.PropertySet,Undo.UndoKind.PropertySet,_SQLCode,-1,Fennerel.DataLayers.Lable.Properties.Resources.Element_SQLCode);
					undo.SetValue = new Undo.SetValue(this.set_SQLCode);
					Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("SQLCode",_SQLCode, value);
					_SQLCode = value; 
					this.OnPropertyReplaced(e);
					this.OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}
		private object set_SQLCode(object o){
			// Null passes the check because a null string is a valid value here, and (string)o
			// then yields null. Unlike the value-type callbacks, a null return is ambiguous: it
			// may mean a rejected argument or a previous value that was null.
			if(o == null || o is string){
				string temp = _SQLCode;
				if(_SQLCode != (string)o){
					Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("SQLCode",_SQLCode, o);
					_SQLCode = (string)o; 
					this.OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}

        /// <summary>
        /// Runs after every field present in the stream has been read, and repairs state that the
        /// constructor would otherwise have set up.
        /// </summary>
        [OnDeserialized()]
        private void OnDeserialized(StreamingContext context) {
            // Guards against a stream that stored a null collection.
            if (_Elements == null) {
                _Elements = new DataLayerCollection<IDataLayer>();
            }
            // Child undo registration is repeated here because deserialization skips the
            // constructor, which does it for new instances. It reads through the property getters,
            // so it must follow the null repair above.
            this.AddChildUndo(this.Elements);

            // Streams older than version 6 have no join items; an empty collection keeps JoinItems
            // non-null for callers.
            if (_JoinItems == null) {
                _JoinItems = new DataLayerCollection<JoinItem>();
            }
            this.AddChildUndo(this.JoinItems);

            // Rebuilds a paper record whose Type, Width and Height are all 0, carrying over the
            // integer Paper property and PrinterName and passing an empty string as the fourth
            // argument. The assignment goes through the PaperSize property, so loading raises
            // PropertyReplaced and passes an undo entry to OnBringUnitUndo.
            if (PaperSize.Type == 0) {
                if (PaperSize.Width == 0) {
                    if (PaperSize.Height == 0) {
                        // Here this.Paper is the integer property, not the Paper type, which is
                        // only chosen after new.
                        PaperSize = new Paper(PaperSize.Width, PaperSize.Height, this.Paper, "", PaperSize.PrinterName);
                    }
                }
            }
        }
        /// <summary>
        /// Runs before any field is read, so values set here survive only when the stream lacks the
        /// field; fields present in the stream overwrite them. In this way missing version-tagged
        /// fields get the same defaults that initializers give to new instances.
        /// </summary>
        [OnDeserializing()]
        private void OnDeserializing(StreamingContext context) {
            this._LableShap = 1;
            this._FilletRadius = 3F;
            this._ArrangeDirection = "Horizontal";

            // The background defaults apply only to deserialized objects. Neither field has an
            // initializer, so a new instance starts with the default Color value and with false
            // for _BackgroundNotPrint.
            _BackgroundColor = new Color(255, 255, 255, 255);
            _BackgroundNotPrint = true;
        }

		/// <summary>
		/// Version 2 field without a seeded default, so it loads as 0 from older streams.
		/// </summary>
		[OptionalField(VersionAdded=2)]
		private int _SideLineType;
		/// <summary>
		/// Plain int with no range check: any value, negative included, is stored and recorded for
		/// undo.
		/// </summary>
		public int SideLineType{
			get{return _SideLineType;}
			set{
				if(_SideLineType != value){
					Fennerel.Undo.UnitUndo undo = new Undo.UnitUndo(Undo.UndoKind.PropertySet,Undo.UndoKind.PropertySet,_SideLineType,-1,Fennerel.DataLayers.Lable.Properties.Resources.Lable_SideLineType);
					undo.SetValue = new Undo.SetValue(this.set_SideLineType);
					Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("SideLineType",_SideLineType, value);
					_SideLineType = value; 
					this.OnPropertyReplaced(e);
					this.OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}
		private object set_SideLineType(object o){
			if(o is int){
				int temp = _SideLineType;
				if(_SideLineType != (int)o){
					Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("SideLineType",_SideLineType, o);
					_SideLineType = (int)o; 
					this.OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}

        /// <summary>
        /// Also unchecked. The initializer and OnDeserializing both default it to 1.
        /// </summary>
        public int LableShap{
			get{return _LableShap;}
			set{
				if(_LableShap != value){
					Fennerel.Undo.UnitUndo undo = new Undo.UnitUndo(Undo.UndoKind.PropertySet,Undo.UndoKind.PropertySet,_LableShap,-1,Fennerel.DataLayers.Lable.Properties.Resources.Lable_LableShap);
					undo.SetValue = new Undo.SetValue(this.set_LableShap);
					Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("LableShap",_LableShap, value);
					_LableShap = value; 
					this.OnPropertyReplaced(e);
					this.OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}
		/// <summary>
		/// Reapplies a boxed int without validation, mirroring the setter.
		/// </summary>
		private object set_LableShap(object o){
			if(o is int){
				int temp = _LableShap;
				if(_LableShap != (int)o){
					Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("LableShap",_LableShap, o);
					_LableShap = (int)o; 
					this.OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}

        /// <summary>
        /// Stored exactly as given; zero or negative values are accepted and recorded for undo.
        /// </summary>
        public float Height{
			get{return _Height;}
			set{
				if(_Height != value){
					Fennerel.Undo.UnitUndo undo = new Undo.UnitUndo(Undo.UndoKind.PropertySet,Undo.UndoKind.PropertySet,_Height,-1,Fennerel.DataLayers.Lable.Properties.Resources.Lable_Height);
					undo.SetValue = new Undo.SetValue(this.set_Height);
					Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Height",_Height, value);
					_Height = value; 
					this.OnPropertyReplaced(e);
					this.OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}
		/// <summary>
		/// Same contract: a boxed float goes in and the previous value comes out.
		/// </summary>
		private object set_Height(object o){
			if(o is float){
				float temp = _Height;
				if(_Height != (float)o){
					Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Height",_Height, o);
					_Height = (float)o; 
					this.OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}

        /// <summary>
        /// Assigning the value the property already holds is a no-op: no event is raised and no
        /// undo is recorded.
        /// </summary>
        public float Width{
			get{return _Width;}
			set{
				if(_Width != value){
					Fennerel.Undo.UnitUndo undo = new Undo.UnitUndo(Undo.UndoKind.PropertySet,Undo.UndoKind.PropertySet,_Width,-1,Fennerel.DataLayers.Lable.Properties.Resources.Lable_Width);
					undo.SetValue = new Undo.SetValue(this.set_Width);
					Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Width",_Width, value);
					_Width = value; 
					this.OnPropertyReplaced(e);
					this.OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}
		private object set_Width(object o){
			if(o is float){
				float temp = _Width;
				if(_Width != (float)o){
					Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Width",_Width, o);
					_Width = (float)o; 
					this.OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}

        /// <summary>
        /// Change detection uses the != operator of Margins, so what counts as equal depends on
        /// that type.
        /// </summary>
        public Margins Margins{
			get{return _Margins;}
			set{
				if(_Margins != value){
					Fennerel.Undo.UnitUndo undo = new Undo.UnitUndo(Undo.UndoKind.PropertySet,Undo.UndoKind.PropertySet,_Margins,-1,Fennerel.DataLayers.Lable.Properties.Resources.VisualContainer_SetMargins);
					undo.SetValue = new Undo.SetValue(this.set_Margins);
					Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Margins",_Margins, value);
					_Margins = value; 
					this.OnPropertyReplaced(e);
					this.OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}
		private object set_Margins(object o){
			if(o is Margins){
				// Casts once into m so that the comparison, the event and the assignment all use
				// the same value.
				Margins m = (Margins)o;
				Margins temp = _Margins;
				if(_Margins != m){
					Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Margins",_Margins, m);
					_Margins = m; 
					this.OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}

        /// <summary>
        /// Defaults to 3 in both the initializer and OnDeserializing; nothing in this class ties it
        /// to LableShap or IsRoundLable.
        /// </summary>
        public float FilletRadius{
			get{return _FilletRadius;}
			set{
				if(_FilletRadius != value){
					Fennerel.Undo.UnitUndo undo = new Undo.UnitUndo(Undo.UndoKind.PropertySet,Undo.UndoKind.PropertySet,_FilletRadius,-1,Fennerel.DataLayers.Lable.Properties.Resources.Lable_FilletRadius);
					undo.SetValue = new Undo.SetValue(this.set_FilletRadius);
					Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FilletRadius",_FilletRadius, value);
					_FilletRadius = value; 
					this.OnPropertyReplaced(e);
					this.OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}
		private object set_FilletRadius(object o){
			if(o is float){
				float temp = _FilletRadius;
				if(_FilletRadius != (float)o){
					Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FilletRadius",_FilletRadius, o);
					_FilletRadius = (float)o; 
					this.OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}

        /// <summary>
        /// Float with the standard undo pattern and no range check.
        /// </summary>
        public float HorInterspace{
			get{return _HorInterspace;}
			set{
				if(_HorInterspace != value){
					Fennerel.Undo.UnitUndo undo = new Undo.UnitUndo(Undo.UndoKind.PropertySet,Undo.UndoKind.PropertySet,_HorInterspace,-1,Fennerel.DataLayers.Lable.Properties.Resources.Lable_HorInterspace);
					undo.SetValue = new Undo.SetValue(this.set_HorInterspace);
					Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("HorInterspace",_HorInterspace, value);
					_HorInterspace = value; 
					this.OnPropertyReplaced(e);
					this.OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}
		private object set_HorInterspace(object o){
			if(o is float){
				float temp = _HorInterspace;
				if(_HorInterspace != (float)o){
					Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("HorInterspace",_HorInterspace, o);
					_HorInterspace = (float)o; 
					this.OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}

        /// <summary>
        /// Zero or a negative count throws before any state changes, using the
        /// Lable_HorizontalAmountError text. A new instance still starts at 0, because the field
        /// has no initializer.
        /// </summary>
        public int HorizontalAmount{
			get{return _HorizontalAmount;}
			set{
				if(value <= 0) throw new Exception(Fennerel.DataLayers.Lable.Properties.Resources.Lable_HorizontalAmountError);
				if(_HorizontalAmount != value){
					Fennerel.Undo.UnitUndo undo = new Undo.UnitUndo(Undo.UndoKind.PropertySet,Undo.UndoKind.PropertySet,_HorizontalAmount,-1,Fennerel.DataLayers.Lable.Properties.Resources.Lable_HorizontalAmount);
					undo.SetValue = new Undo.SetValue(this.set_HorizontalAmount);
					Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("HorizontalAmount",_HorizontalAmount, value);
					_HorizontalAmount = value; 
					this.OnPropertyReplaced(e);
					this.OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}
		/// <summary>
		/// The undo callback has no positive-count check, so it restores whatever int the undo
		/// recorded, including the initial 0.
		/// </summary>
		private object set_HorizontalAmount(object o){
			if(o is int){
				int temp = _HorizontalAmount;
				if(_HorizontalAmount != (int)o){
					Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("HorizontalAmount",_HorizontalAmount, o);
					_HorizontalAmount = (int)o; 
					this.OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}

        /// <summary>
        /// Boolean with the standard undo pattern.
        /// </summary>
        public bool IsRoundLable{
			get{return _IsRoundLable;}
			set{
				if(_IsRoundLable != value){
					Fennerel.Undo.UnitUndo undo = new Undo.UnitUndo(Undo.UndoKind.PropertySet,Undo.UndoKind.PropertySet,_IsRoundLable,-1,Fennerel.DataLayers.Lable.Properties.Resources.Lable_IsRoundLable);
					undo.SetValue = new Undo.SetValue(this.set_IsRoundLable);
					Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsRoundLable",_IsRoundLable, value);
					_IsRoundLable = value; 
					this.OnPropertyReplaced(e);
					this.OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}
		private object set_IsRoundLable(object o){
			if(o is bool){
				bool temp = _IsRoundLable;
				if(_IsRoundLable != (bool)o){
					Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsRoundLable",_IsRoundLable, o);
					_IsRoundLable = (bool)o; 
					this.OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}

		/// <summary>
		/// Read-only reference: callers change the contents, not the collection itself, so the
		/// instance passed to AddChildUndo is the one callers work with.
		/// </summary>
		public DataLayerCollection<IDataLayer> Elements{
			get{return _Elements;}
		}

        /// <summary>
        /// Float with the standard undo pattern and no range check.
        /// </summary>
        public float VerInterspace{
			get{return _VerInterspace;}
			set{
				if(_VerInterspace != value){
					Fennerel.Undo.UnitUndo undo = new Undo.UnitUndo(Undo.UndoKind.PropertySet,Undo.UndoKind.PropertySet,_VerInterspace,-1,Fennerel.DataLayers.Lable.Properties.Resources.Lable_VerInterspace);
					undo.SetValue = new Undo.SetValue(this.set_VerInterspace);
					Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("VerInterspace",_VerInterspace, value);
					_VerInterspace = value; 
					this.OnPropertyReplaced(e);
					this.OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}
		private object set_VerInterspace(object o){
			if(o is float){
				float temp = _VerInterspace;
				if(_VerInterspace != (float)o){
					Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("VerInterspace",_VerInterspace, o);
					_VerInterspace = (float)o; 
					this.OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}

        /// <summary>
        /// Same positive-count rule as HorizontalAmount, with its own error text. For example,
        /// setting 0 throws, while setting 3 when the value is already 3 neither throws nor records
        /// anything.
        /// </summary>
        public int VerticalAmount{
			get{return _VerticalAmount;}
			set{
				if(value <= 0) throw new Exception(Fennerel.DataLayers.Lable.Properties.Resources.Lable_VerticalAmountError);
				if(_VerticalAmount != value){
					Fennerel.Undo.UnitUndo undo = new Undo.UnitUndo(Undo.UndoKind.PropertySet,Undo.UndoKind.PropertySet,_VerticalAmount,-1,Fennerel.DataLayers.Lable.Properties.Resources.Lable_VerticalAmount);
					undo.SetValue = new Undo.SetValue(this.set_VerticalAmount);
					Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("VerticalAmount",_VerticalAmount, value);
					_VerticalAmount = value; 
					this.OnPropertyReplaced(e);
					this.OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}
		/// <summary>
		/// Like set_HorizontalAmount, this callback restores any int without the positive check.
		/// </summary>
		private object set_VerticalAmount(object o){
			if(o is int){
				int temp = _VerticalAmount;
				if(_VerticalAmount != (int)o){
					Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("VerticalAmount",_VerticalAmount, o);
					_VerticalAmount = (int)o; 
					this.OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}

        /// <summary>
        /// Unlike HorizontalAmount and VerticalAmount, this count has no positivity check, so 0 and
        /// negative values are stored.
        /// </summary>
        public int LableAmount{
			get{return _LableAmount;}
			set{
				if(_LableAmount != value){
					Fennerel.Undo.UnitUndo undo = new Undo.UnitUndo(Undo.UndoKind.PropertySet,Undo.UndoKind.PropertySet,_LableAmount,-1,Fennerel.DataLayers.Lable.Properties.Resources.Lable_LableAmount);
					undo.SetValue = new Undo.SetValue(this.set_LableAmount);
					Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("LableAmount",_LableAmount, value);
					_LableAmount = value; 
					this.OnPropertyReplaced(e);
					this.OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}
		private object set_LableAmount(object o){
			if(o is int){
				int temp = _LableAmount;
				if(_LableAmount != (int)o){
					Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("LableAmount",_LableAmount, o);
					_LableAmount = (int)o; 
					this.OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}

        /// <summary>
        /// Version 2 field; OnDeserialized inspects it after loading and may replace it.
        /// </summary>
        [OptionalField(VersionAdded=2)]
		private Paper _PaperSize;
        public Paper PaperSize{
			get{return _PaperSize;}
			set{
				// Uses the != operator of Paper, so whether an equal-looking record counts as a
				// change depends on that type.
				if(_PaperSize != value){
					Fennerel.Undo.UnitUndo undo = new Undo.UnitUndo(Undo.UndoKind.PropertySet,Undo.UndoKind.PropertySet,_PaperSize,-1,Fennerel.DataLayers.Lable.Properties.Resources.SetPaper);
					undo.SetValue = new Undo.SetValue(this.set_PaperSize);
					Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("PaperSize",_PaperSize, value);
					_PaperSize = value; 
					this.OnPropertyReplaced(e);
					this.OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}
		/// <summary>
		/// Reapplies a Paper value and returns the previous one, or returns null for any other
		/// type.
		/// </summary>
		private object set_PaperSize(object o){
			if(o is Paper){
				Paper temp = _PaperSize;
				if(_PaperSize != (Paper)o){
					Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("PaperSize",_PaperSize, o);
					_PaperSize = (Paper)o; 
					this.OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}

        /// <summary>
        /// Integer paper value kept apart from the PaperSize record. OnDeserialized passes it into
        /// a rebuilt PaperSize when that record is all zeros, and both properties use the SetPaper
        /// undo caption.
        /// </summary>
        public int Paper{
			get{return _Paper;}
			set{
				if(_Paper != value){
					Fennerel.Undo.UnitUndo undo = new Undo.UnitUndo(Undo.UndoKind.PropertySet,Undo.UndoKind.PropertySet,_Paper,-1,Fennerel.DataLayers.Lable.Properties.Resources.SetPaper);
					undo.SetValue = new Undo.SetValue(this.set_Paper);
					Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Paper",_Paper, value);
					_Paper = value; 
					this.OnPropertyReplaced(e);
					this.OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}
		private object set_Paper(object o){
			if(o is int){
				int temp = _Paper;
				if(_Paper != (int)o){
					Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Paper",_Paper, o);
					_Paper = (int)o; 
					this.OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}

        /// <summary>
        /// Boolean with the standard undo pattern.
        /// </summary>
        public bool Landscape{
			get{return _Landscape;}
			set{
				if(_Landscape != value){
					Fennerel.Undo.UnitUndo undo = new Undo.UnitUndo(Undo.UndoKind.PropertySet,Undo.UndoKind.PropertySet,_Landscape,-1,Fennerel.DataLayers.Lable.Properties.Resources.VisualContainer_Landscape);
					undo.SetValue = new Undo.SetValue(this.set_Landscape);
					Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Landscape",_Landscape, value);
					_Landscape = value; 
					this.OnPropertyReplaced(e);
					this.OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}

		private object set_Landscape(object o){
			if(o is bool){
				bool temp = _Landscape;
				if(_Landscape != (bool)o){
					Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Landscape",_Landscape, o);
					_Landscape = (bool)o; 
					this.OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}

        /// <summary>
        /// Version 7 is the newest tag in this class; streams older than that load Resolution as 0.
        /// </summary>
        [OptionalField(VersionAdded=7)]
		private int _Resolution;
		[OptionalField(VersionAdded=5)]
		private float _VCorrect;
		[OptionalField(VersionAdded=5)]
		private float _HCorrect;

        /// <summary>
        /// Core layout fields without OptionalField. None has an initializer, so in new instances
        /// they start at their type defaults (0, false, default Margins).
        /// </summary>
        private float _Height;
        private float _Width;
        private Margins _Margins;
        private float _HorInterspace;
        private int _HorizontalAmount;
        private bool _IsRoundLable;
        private float _VerInterspace;
        private int _VerticalAmount;
        private int _LableAmount;
        private int _Paper;
        private bool _Landscape;

        /// <summary>
        /// Field initializers run before this body, so both collections already exist when they are
        /// registered with AddChildUndo. The layer's ID is set to "Lable".
        /// </summary>
        public LableDataLayer()
        {
            this.AddChildUndo(this.Elements);
            this.ID = ("Lable");
            this.AddChildUndo(this.JoinItems);
        }
        #endregion

        #region 绑定指标

        /// <summary>
        /// The first two binding fields carry no version tag. The other three were added in version
        /// 2 and load as null from older streams.
        /// </summary>
        private string _DataSourceName;
        private string _BindingName;
        [OptionalField(VersionAdded = 2)]
        private string _DataSourceType;
        [OptionalField(VersionAdded = 2)]
        private string _ConnectionString;
        [OptionalField(VersionAdded = 2)]
        private string _TableName;

        public string DataSourceName
        {
            get { return _DataSourceName; }
            set
            {
                if (_DataSourceName != value)
                {
                    UnitUndo undo = new UnitUndo(Undo.UndoKind.PropertySet, Undo.UndoKind.PropertySet, _DataSourceName, -1, Fennerel.DataLayers.Lable.Properties.Resources.ElementDataLayer_SetDataSourceName);
                    undo.SetValue = new Undo.SetValue(this.set_DataSourceName);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceName", _DataSourceName, value);
                    _DataSourceName = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Works differently from most callbacks here. o as string turns any non-string into null,
        /// so such an argument clears the name instead of being ignored. The previous value is
        /// returned only when the name changed; otherwise the result is null. Example: with
        /// "Orders" stored and o = 5, s is null, the field becomes null and "Orders" is returned.
        /// </summary>
        private object set_DataSourceName(object o)
        {
            string s = o as string;
            if (_DataSourceName != s)
            {
                string temp = _DataSourceName;
                PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceName", _DataSourceName, s);
                _DataSourceName = s;
                this.OnPropertyReplaced(e);
                return temp;
            }
            return null;
        }
        public string BindingName
        {
            get { return _BindingName; }
            set
            {
                if (_BindingName != value)
                {
                    UnitUndo undo = new Undo.UnitUndo(Undo.UndoKind.PropertySet, Undo.UndoKind.PropertySet, _BindingName, -1, Fennerel.DataLayers.Lable.Properties.Resources.ElementDataLayer_SetBindingName);
                    undo.SetValue = new Undo.SetValue(this.set_BindingName);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BindingName", _BindingName, value);
                    _BindingName = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Same contract as set_DataSourceName: non-string input clears the field, and null comes
        /// back both when nothing changed and when the old value was null.
        /// </summary>
        private object set_BindingName(object o)
        {
            string s = o as string;
            if (_BindingName != s)
            {
                string temp = _BindingName;
                PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BindingName", _BindingName, s);
                _BindingName = s;
                this.OnPropertyReplaced(e);
                return temp;
            }
            return null;
        }
        public string DataSourceType
        {
            get { return _DataSourceType; }
            set
            {
                if (_DataSourceType != value)
                {
                    UnitUndo undo = new Undo.UnitUndo(Undo.UndoKind.PropertySet, Undo.UndoKind.PropertySet, _DataSourceType, -1, Fennerel.DataLayers.Lable.Properties.Resources.DataElementDataLayer_DataSourceType);
                    undo.SetValue = new Undo.SetValue(this.set_DataSourceType);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceType", _DataSourceType, value);
                    _DataSourceType = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Only string arguments are applied.
        /// </summary>
        private object set_DataSourceType(object o)
        {
            // A null argument is applied as well and clears the type. The previous value is
            // returned even when it is unchanged.
            if (o == null || o is string)
            {
                string temp = _DataSourceType;
                if (_DataSourceType != (string)o)
                {
                    Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceType", _DataSourceType, o);
                    _DataSourceType = (string)o;
                    this.OnPropertyReplaced(e);
                }
                return temp;
            }
            return null;
        }
        /// <summary>
        /// Stored as plain text, and each UnitUndo created here keeps the old string as its value.
        /// </summary>
        public string ConnectionString
        {
            get { return _ConnectionString; }
            set
            {
                if (_ConnectionString != value)
                {
                    UnitUndo undo = new Undo.UnitUndo(Undo.UndoKind.PropertySet, Undo.UndoKind.PropertySet, _ConnectionString, -1, Fennerel.DataLayers.Lable.Properties.Resources.DataElementDataLayer_ConnectionString);
                    undo.SetValue = new Undo.SetValue(this.set_ConnectionString);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ConnectionString", _ConnectionString, value);
                    _ConnectionString = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Only string arguments are applied; null is returned otherwise.
        /// </summary>
        private object set_ConnectionString(object o)
        {
            // Null passes the check and clears the field; a non-string leaves it unchanged.
            if (o == null || o is string)
            {
                string temp = _ConnectionString;
                if (_ConnectionString != (string)o)
                {
                    Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ConnectionString", _ConnectionString, o);
                    _ConnectionString = (string)o;
                    this.OnPropertyReplaced(e);
                }
                return temp;
            }
            return null;
        }
        public string TableName
        {
            get { return _TableName; }
            set
            {
                if (_TableName != value)
                {
                    UnitUndo undo = new Undo.UnitUndo(Undo.UndoKind.PropertySet, Undo.UndoKind.PropertySet, _TableName, -1, Fennerel.DataLayers.Lable.Properties.Resources.DataSource_TableName);
                    undo.SetValue = new Undo.SetValue(this.set_TableName);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TableName", _TableName, value);
                    _TableName = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        private object set_TableName(object o)
        {
            // Same contract as set_ConnectionString: null or a string is applied and the previous
            // value returned, and anything else gives null.
            if (o == null || o is string)
            {
                string temp = _TableName;
                if (_TableName != (string)o)
                {
                    Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TableName", _TableName, o);
                    _TableName = (string)o;
                    this.OnPropertyReplaced(e);
                }
                return temp;
            }
            return null;
        }
        /// <summary>
        /// Any string is accepted, not only "Horizontal". The comparison is ordinal and
        /// case-sensitive, so "horizontal" counts as a change and records an undo.
        /// </summary>
        public string ArrangeDirection
        {
            get { return _ArrangeDirection; }
            set
            {
                if (_ArrangeDirection != value)
                {
                    Fennerel.Undo.UnitUndo undo = new Undo.UnitUndo(Undo.UndoKind.PropertySet, Undo.UndoKind.PropertySet, _ArrangeDirection, -1, Fennerel.DataLayers.Lable.Properties.Resources.LabelDataLayer_ArrangeDirection);
                    undo.SetValue = new Undo.SetValue(this.set_ArrangeDirection);
                    Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ArrangeDirection", _ArrangeDirection, value);
                    _ArrangeDirection = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Non-string arguments return null and leave the direction unchanged.
        /// </summary>
        private object set_ArrangeDirection(object o)
        {
            // Null passes this check and is stored.
            if (o == null || o is string)
            {
                string temp = _ArrangeDirection;
                if (_ArrangeDirection != (string)o)
                {
                    Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ArrangeDirection", _ArrangeDirection, o);
                    _ArrangeDirection = (string)o;
                    this.OnPropertyReplaced(e);
                }
                return temp;
            }
            return null;
        }
        /// <summary>
        /// Version 3 byte array; null when absent from the stream.
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        private byte[] _BackgroundMetafile;
        public byte[] BackgroundMetafile
        {
            get { return _BackgroundMetafile; }
            set
            {
                // Arrays compare by reference here. Assigning a new array with identical bytes
                // still records an undo, while changing bytes inside the stored array raises
                // nothing.
                if (_BackgroundMetafile != value)
                {
                    Fennerel.Undo.UnitUndo undo = new Undo.UnitUndo(Undo.UndoKind.PropertySet, Undo.UndoKind.PropertySet, _BackgroundMetafile, -1, Fennerel.DataLayers.Lable.Properties.Resources.LableDataLayer_BackgroundMetafile);
                    undo.SetValue = new Undo.SetValue(this.setBackgroundMetafile);
                    Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BackgroundMetafile", _BackgroundMetafile, value);
                    _BackgroundMetafile = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Has no type guard: value as byte[] maps any non-array to null and clears the field. It
        /// always returns the previous array, null included. The event receives the raw argument as
        /// its new value, not the converted array.
        /// </summary>
        private object setBackgroundMetafile(object value)
        {
            byte[] temp = _BackgroundMetafile;
            byte[] data = value as byte[];
            if (_BackgroundMetafile != data)
            {
                Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BackgroundMetafile", _BackgroundMetafile, value);
                _BackgroundMetafile = data;
                this.OnPropertyReplaced(e);
            }
            return temp;
        }
        /// <summary>
        /// Version 3 field; OnDeserializing gives it four components of 255 for streams that lack
        /// it.
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        private Color _BackgroundColor;
        public Color BackgroundColor {
            get { return _BackgroundColor; }
            set {
                if (_BackgroundColor != value) {
                    Fennerel.Undo.UnitUndo undo = new Undo.UnitUndo(Undo.UndoKind.PropertySet, Undo.UndoKind.PropertySet, _BackgroundColor, -1, Fennerel.DataLayers.Lable.Properties.Resources.LableDataLayer_SetBackgroundColor);
                    undo.SetValue = new Undo.SetValue(this.set_BackgroundColor);
                    Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BackgroundColor", _BackgroundColor, value);
                    _BackgroundColor = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Accepts only a boxed Color and returns the previous one, or returns null for other
        /// types.
        /// </summary>
        private object set_BackgroundColor(object value) {
            if (value is Color) {
                Color temp = _BackgroundColor;
                if (_BackgroundColor != (Color)value) {
                    Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BackgroundColor", _BackgroundColor, value);
                    _BackgroundColor = (Color)value;
                    this.OnPropertyReplaced(e);
                }
                return temp;
            }
            return null;
        }
        /// <summary>
        /// Version 6 field, null in new instances and in older streams.
        /// </summary>
        [OptionalField(VersionAdded = 6)]
        private string _MainDataSource;
        public string MainDataSource {
            get { return _MainDataSource; }
            set {
                if (_MainDataSource != value) {
                    Fennerel.Undo.UnitUndo undo = new Undo.UnitUndo(Undo.UndoKind.PropertySet, Undo.UndoKind.PropertySet, _MainDataSource, -1, Fennerel.DataLayers.Lable.Properties.Resources.LableDataLayer_SetMainDataSource);
                    undo.SetValue = new Undo.SetValue(this.set_MainDataSource);
                    Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("MainDataSource", _MainDataSource, value);
                    _MainDataSource = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Undo callback for MainDataSource.
        /// </summary>
        private object set_MainDataSource(object value) {
            // Null passes the check and clears the field; the previous value is returned even when
            // it is equal to the argument.
            if (value == null || value is string) {
                string temp = _MainDataSource;
                if (_MainDataSource != (string)value) {
                    Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("MainDataSource", _MainDataSource, value);
                    _MainDataSource = (string)value;
                    this.OnPropertyReplaced(e);
                }
                return temp;
            }
            return null;
        }
        /// <summary>
        /// Read-only like Elements; its instance is registered for undo in the constructor and
        /// again after deserialization.
        /// </summary>
        public DataLayerCollection<JoinItem> JoinItems{
            get{return _JoinItems;}
        }
        /// <summary>
        /// Version 3 field. OnDeserializing sets it to true for loaded objects, while new instances
        /// start as false.
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        private bool _BackgroundNotPrint;
        public bool BackgroundNotPrint {
            get { return _BackgroundNotPrint; }
            set {
                if (_BackgroundNotPrint != value) {
                    Fennerel.Undo.UnitUndo undo = new Undo.UnitUndo(Undo.UndoKind.PropertySet, Undo.UndoKind.PropertySet, _BackgroundNotPrint, -1, Fennerel.DataLayers.Lable.Properties.Resources.LableDataLayer_SetBackgroundNotPrint);
                    undo.SetValue = new Undo.SetValue(this.set_BackgroundNotPrint);
                    Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BackgroundNotPrint", _BackgroundNotPrint, value);
                    _BackgroundNotPrint = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Accepts only a boxed bool and returns the previous boxed bool, or returns null for any
        /// other type.
        /// </summary>
        private object set_BackgroundNotPrint(object value) {
            if (value is bool) {
                bool temp = _BackgroundNotPrint;
                if (_BackgroundNotPrint != (bool)value) {
                    Fennerel.PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BackgroundNotPrint", _BackgroundNotPrint, value);
                    _BackgroundNotPrint = (bool)value;
                    this.OnPropertyReplaced(e);
                }
                return temp;
            }
            return null;
        }
        #endregion
    }
}
