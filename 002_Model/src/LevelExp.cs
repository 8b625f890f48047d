/*
 * Stores a level and a raw experience value for binding, and derives a progress percentage (Exp)
 * and a progress text (ExpTooltip) from them. Both getters treat a level of 0 as 1 and write that
 * 1 back into the field. Setting Exp notifies both derived values, while setting Level notifies
 * only Level.
 */
using System.ComponentModel;

namespace Model
{
    public class LevelExp : INotifyPropertyChanged
    {
        int _Level;
        public int Level
        {
            get { return _Level; }
            set { _Level = value; if (_Level == 0) { _Level = 1; } OnPropertyChanged("Level"); }
        }
        int _Exp;
        public int Exp
        {
            get
            {
                if (_Level == 0) { _Level = 1; }

                // Integer division truncates the result: Level 2 with _Exp 18 gives 1800 / 72 =
                // 25.
                return _Exp * 100 / (_Level*3 * 12);
            }
            set
            {
                _Exp = value;
                OnPropertyChanged("Exp");
                OnPropertyChanged("ExpTooltip");
            }
        }

        public string ExpTooltip
        {
            get
            {
                
                if(_Level == 0){ _Level = 1;}

                int active = (_Exp * 5);
                int target = _Level * 3 * 60;

                // This is the same ratio as Exp, kept unrounded: Level 2 with _Exp 18 gives 90 /
                // 360, shown as 25.00.
                float per = (active * 100f) / target;

                return string.Format("Kinh nghiệm: {0}/{1} ({2}%)", active, target, per.ToString("0.00"));

               
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
