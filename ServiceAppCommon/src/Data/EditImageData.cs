/*
 * Holds the edit state of one image inside a frame: four integer values, a scale, a trim rectangle
 * and several rotation angles. It can be copied through ICloneable. The only coupling between
 * members is that any write to AutoSetup also marks UserSetup as true. Clone copies the private
 * fields directly, so a copy keeps that marker exactly as it was.
 */
using System;
using System.Drawing;

namespace ServiceApp.Common.Data
{
    /// <summary>
    /// フレーム内画像の編集情報
    /// </summary>
    public class EditImageData
        : ICloneable
    {
        #region フィールドデータ

        /// <summary>
        /// The four integer fields behind C, M, Y and D have no range checks. Any int, negative
        /// values included, is stored as given.
        /// </summary>
        private int _c;

        private int _m;

        private int _y;

        private int _d;
        #endregion

        /// <summary>
        /// C 値の取得/設定
        /// </summary>
        public int C
        {
            get
            {
                return _c;
            }

            set
            {
                _c = value;
            }
        }

        /// <summary>
        /// M 値の取得/設定
        /// </summary>
        public int M
        {
            get
            {
                return _m;
            }

            set
            {
                _m = value;
            }
        }

        /// <summary>
        /// Y 値の取得/設定
        /// </summary>
        public int Y
        {
            get
            {
                return _y;
            }

            set
            {
                _y = value;
            }
        }

        /// <summary>
        /// D 値の取得/設定
        /// </summary>
        public int D
        {
            get
            {
                return _d;
            }

            set
            {
                _d = value;
            }
        }

        private bool _autoSetup;
        public bool AutoSetup
        {
            get
            {
                return _autoSetup;
            }

            // Any assignment, even false, records that the setup was chosen. For example, on a new
            // object UserSetup is false, and after AutoSetup = false it reads true.
            set
            {
                _autoSetup = value;
                _userSetup = true;
            }
        }

        /// <summary>
        /// Has no public setter. Only the AutoSetup setter and Clone change it, so it can never go
        /// back from true to false on the same object.
        /// </summary>
        private bool _userSetup;
        public bool UserSetup
        {
            get
            {
                return _userSetup;
            }
        }

        private double _scale;
        public double Scale
        {
            get
            {
                return _scale;
            }

            set
            {
                _scale = value;
            }
        }

        /// <summary>
        /// Rectangle is a value type, so the getter hands out a copy. Changing that copy's fields
        /// does not change the stored area unless it is assigned back.
        /// </summary>
        private Rectangle _trimArea;
        public Rectangle TrimArea
        {
            get
            {
                return _trimArea;
            }

            set
            {
                _trimArea = value;
            }
        }

        private double _rotate;
        public double Rotate
        {
            get
            {
                return _rotate;
            }

            set
            {
                _rotate = value;
            }
        }

        /// <summary>
        /// Stored next to Rotate but independent of it. Nothing here links the two or applies one
        /// to the other.
        /// </summary>
        private double _tempRotate;
        public double TempRotate
        {
            get
            {
                return _tempRotate;
            }

            set
            {
                _tempRotate = value;
            }
        }

        private double _imageRotation;
        public double ImageRotation
        {
            get
            {
                return _imageRotation;
            }

            set
            {
                _imageRotation = value;
            }
        }

        private double _imageRotationInTrim;
        public double ImageRotationInTrim
        {
            get
            {
                return _imageRotationInTrim;
            }

            set
            {
                _imageRotationInTrim = value;
            }
        }

        /// <summary>
        /// 複製
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Uses an object initializer on the private fields rather than the properties, so the
            // AutoSetup setter's side effect does not run. UserSetup in the copy is then exactly
            // the source's value. All fields are value types, so the copy shares no state with the
            // original.
            return new EditImageData()
            {
                _userSetup = this._userSetup,
                _autoSetup = this._autoSetup,
                _c = this._c,
                _d = this._d,
                _m = this._m,
                _rotate = this._rotate,
                _trimArea = this._trimArea,
                _y = this._y,
                _scale = this._scale,
                _tempRotate = this._tempRotate,
                _imageRotation = this._imageRotation,
                _imageRotationInTrim = this._imageRotationInTrim
            };
        }
    }
}
