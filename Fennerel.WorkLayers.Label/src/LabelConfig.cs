/*
 * Holds the label sheet layout for one LabelWorkLayer: a grid of flags that marks which label
 * cells on a page are in use. It also has static properties that mirror persisted Settings values
 * into UnitBase and ActiveElement. The static constructor copies the saved settings into those
 * shared globals once, and each static setter saves a changed value and pushes it to the same
 * global. An instance subscribes to its container's horizontal and vertical amount events and
 * rebuilds the grid with every cell enabled whenever either count changes. Toggling a single cell
 * through the indexer raises EffectiveUnitChanged.
 */
using System;
using System.Drawing;
using Fennerel.Measurement;
using Fennerel.Visual;
using System.Reflection;
using Fennerel.WorkLayers.Label.Properties;

namespace Fennerel.WorkLayers.Label
{
    [Serializable]
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    public class LabelConfig
    {
        #region Fields

        [Obfuscation(Exclude = true)]
        private LabelWorkLayer _Container;

        /// <summary>
        /// Indexed [row, column]: the first dimension is sized by the container's VerticalAmount
        /// and the second by HorizontalAmount, and true means the cell counts as an effective
        /// label. It is replaced by a new array on every rebuild, so per-cell changes are lost when
        /// either amount changes.
        /// </summary>
        private bool[,] labelUnits;

        /// <summary>
        /// Raised only by the indexer setter when a cell actually flips; rebuilds caused by
        /// container changes do not raise it.
        /// </summary>
        public event EventHandler EffectiveUnitChanged;

        #endregion

        #region Static

        static LabelConfig()
        {
            UnitBase.LengthUnit.Currnet = Settings.Default.Label_LengthUnit;
            UnitBase.LengthUnit.DisplayName = Settings.Default.LengthUnitDisplayName;
            // The setting is stored in degrees while ActiveElement takes radians; for example 1
            // degree becomes 1 / 180 * PI, about 0.01745.
            ActiveElement.DefaultPrecisionOfAngle = Settings.Default.PrecisionOfAngle / 180 * System.Math.PI;
            ActiveElement.DefaultPrecision = Settings.Default.PrecisionOfPosition;
        }

        public static string LengthUnit
        {
            get { return Settings.Default.Label_LengthUnit; }
            set
            {
                // Unit names are compared case-insensitively, so changing only the case of the
                // current unit neither saves nor updates UnitBase.
                if (string.Compare(Settings.Default.Label_LengthUnit, value, true) != 0)
                {
                    Settings.Default.Label_LengthUnit = value;
                    Settings.Default.Save();
                    UnitBase.LengthUnit.Currnet = value;
                }
            }
        }

        public static string LengthUnitDisplayName
        {
            get { return Settings.Default.LengthUnitDisplayName; }
            set
            {
                // Unlike LengthUnit, this comparison is case-sensitive, so a change in case alone
                // is saved.
                if (Settings.Default.LengthUnitDisplayName != value)
                {
                    Settings.Default.LengthUnitDisplayName = value;
                    Settings.Default.Save();
                    UnitBase.LengthUnit.DisplayName = value;
                }
            }
        }

        public static double DefaultPrecisionOfAngle
        {
            get { return Settings.Default.PrecisionOfAngle; }
            set
            {
                // The setter writes and saves only on an actual change, then mirrors the value to
                // the runtime global, which keeps Settings and ActiveElement in step.
                if (Settings.Default.PrecisionOfAngle != value)
                {
                    Settings.Default.PrecisionOfAngle = value;
                    Settings.Default.Save();
                    ActiveElement.DefaultPrecisionOfAngle = value / 180 * System.Math.PI;
                }
            }
        }

        public static double DefaultPrecision
        {
            get { return Settings.Default.PrecisionOfPosition; }
            set
            {
                if (Settings.Default.PrecisionOfPosition != value)
                {
                    Settings.Default.PrecisionOfPosition = value;
                    Settings.Default.Save();
                    ActiveElement.DefaultPrecision = value;
                }
            }
        }

        #endregion
        public LabelConfig(LabelWorkLayer container)
        {
            // Going through the property setter subscribes to the container's events and builds
            // the initial grid.
            this.Container = container;
        }

        /// <summary>
        /// Counts the true cells by walking both dimensions between their bounds; for a 3 by 4 grid
        /// with two cells cleared, the result is 10.
        /// </summary>
        public int GetEffectiveCountPerPage()
        {
            int result = 0;

            bool[,] c = labelUnits;

            int upperBoundx = c.GetUpperBound(0);
            int upperBoundy = c.GetUpperBound(1);

            for (int lowerBoundx = c.GetLowerBound(0); lowerBoundx <= upperBoundx; lowerBoundx++)
            {
                for (int lowerBoundy = c.GetLowerBound(1); lowerBoundy <= upperBoundy; lowerBoundy++)
                {
                    if (c[lowerBoundx, lowerBoundy])
                    {
                        result++;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// x selects the row and y the column. With width 50, HorInterspace 5, height 30 and
        /// VerInterspace 2, cell (1, 2) starts at (2 * 55, 1 * 32) = (110, 32) and is 50 by 30.
        /// Without a container, an empty rectangle is returned.
        /// </summary>
        public RectangleF GetRectangle(int x, int y)
        {
            if (Container == null)
            {
                return new RectangleF();
            }

            return new RectangleF(
                y * (Container.Width + Container.HorInterspace),
                x * (Container.Height + Container.VerInterspace),
                Container.Width,
                Container.Height
                );
        }

        protected LabelWorkLayer Container
        {
            get { return _Container; }
            private set
            {
                // Handlers are removed from the old container before switching, so a replaced
                // container no longer triggers rebuilds of this grid.
                if (_Container != value)
                {
                    if (_Container != null)
                    {
                        _Container.HorizontalAmountChanged -= new EventHandler(_Container_HorizontalAmountChanged);
                        _Container.VerticalAmountChanged -= new EventHandler(_Container_VerticalAmountChanged);
                    }

                    _Container = value;

                    if (_Container != null)
                    {
                        _Container.HorizontalAmountChanged += new EventHandler(_Container_HorizontalAmountChanged);
                        _Container.VerticalAmountChanged += new EventHandler(_Container_VerticalAmountChanged);
                        // Assigning null only detaches the handlers; the existing grid is kept.
                        InitialLabelUnits();
                    }
                }
            }
        }

        private void _Container_VerticalAmountChanged(object sender, EventArgs e)
        {
            InitialLabelUnits();
        }

        private void _Container_HorizontalAmountChanged(object sender, EventArgs e)
        {
            InitialLabelUnits();
        }

        private void InitialLabelUnits()
        {
            if (Container != null)
            {
                // Rows come from VerticalAmount and columns from HorizontalAmount, matching
                // GetRectangle, where x is the row.
                labelUnits = new bool[Container.VerticalAmount, Container.HorizontalAmount];
                for (int i = 0; i <= Container.VerticalAmount - 1; i++)
                {
                    for (int j = 0; j <= Container.HorizontalAmount - 1; j++)
                    {
                        labelUnits[i, j] = true;
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same [row, column] order as the grid; the event fires only when the stored
        /// value changes, so setting a cell to its current value is silent.
        /// </summary>
        public bool this[int x, int y]
        {
            get { return labelUnits[x, y]; }
            set
            {
                if (labelUnits[x, y] != value)
                {
                    labelUnits[x, y] = value;
                    OnEffectiveUnitChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Virtual so subclasses can intercept the notification; the event is raised only when a
        /// handler is attached.
        /// </summary>
        protected virtual void OnEffectiveUnitChanged(EventArgs e)
        {
            if (EffectiveUnitChanged != null)
            {
                EffectiveUnitChanged(this, e);
            }
        }
    }
}
