using System;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;

namespace Mitanor.Controls.Picture
{
	/// <summary>
	/// Classe de manipulation d'une Imagelist dynamique
	/// Des images provenant d'une ImageList peuvent être filées en
	/// fonction d'un tempo donné
	/// La Méthode Play() lance le processus de changement d'image
	/// La Méthode Stop() arrête ce processus.
	/// </summary>
	public class SysarelAnimatedPicture : System.Windows.Forms.PictureBox
	{
        #region Variables

        //---- Variable de temporisation du défilement de l'animation
        private System.Timers.Timer timer;

        //---- Variable de temporisation du défilement de l'animation
        private double interval;

		//---- L'index de l'image courante dans l'ImageList
		private int imageIndex;

        //---- ImageList contenant les images d'animation
        private ImageList images;

        private System.ComponentModel.IContainer components;

        #endregion

        #region Propriétés

		/// <summary>
		/// Permet de définir une liste d'images à faire défiler
		/// à partir du composant Imagelist
		/// </summary>
		public ImageList Images
		{
			get
			{
				return images;
			}
			set
			{
				images = value;
			}
		}


        /// <summary>
        /// Indique le délai en millisecondes qui existe
        /// entre chaque changement d'images
        /// </summary>
        public double Interval
        {
            get
            {
                return interval;
            }
            set
            {
                // Only positive values reach the timer, because Timer.Interval rejects zero or
                // less with an exception.
                if (value > 0)
                {
                    interval = value;
                    timer.Interval = interval;
                }
                else
                    interval = 1;
            }
        }

        #endregion

        #region Constructeur

        /// <summary>
		/// Constructeur par défaut
		/// </summary>
		public SysarelAnimatedPicture()
		{
			InitializeComponent();
			Initialize();
        }

        #endregion

        #region Méthodes publiques

        private void Initialize()
        {
            Control.CheckForIllegalCrossThreadCalls = false;
            interval = 500;
            // Elapsed is marshalled onto the control's UI thread through SynchronizingObject.
            timer = new System.Timers.Timer(interval);
            timer.SynchronizingObject = this;
            timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
			// AutoReset keeps the timer firing every interval until Stop is called.
			timer.AutoReset = true;
			imageIndex = 0;
        }

		/// <summary>
		/// Démarre l'animation en faisant défiler
		/// les images de l'ImageList dans l'ordre des index
		/// avec la temporisation définie par Interval
		/// </summary>
		public void Play()
		{
			timer.Start();
		}

		/// <summary>
		/// Arrête l'animation une fois démarrée
		/// </summary>
		public void Stop()
		{
			timer.Stop();
		}
        #endregion

        #region Méthodes privées

        /// <summary>
        /// Méthode intervenant à intervalle définies par l'utilisateur
        /// Gère l'affichage
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Elapsed(object sender, ElapsedEventArgs e)
		{
            // With an empty list the tick leaves the picture unchanged, so Play can be called
            // before images are added.
            if (images.Images.Count == 0)
                return;

			// Wraps back to 0 after the last image so frames loop in index order. This also covers
			// a list that got shorter between ticks.
			if (imageIndex >= images.Images.Count)
				imageIndex = 0;

			Bitmap image;
			try
			{
				image = (Bitmap)images.Images[imageIndex];
			}
			catch(ArgumentOutOfRangeException exc)
			{
				Console.WriteLine("SysarelAnimatedPicture :: timer_Elapsed error : {0}", exc.Message);
				image = (Bitmap)images.Images[0];
			}

			// The control resizes to each frame, so frames of different sizes change its bounds.
			this.Size = new Size(image.Width, image.Height);
			imageIndex++;
			if (image != null)
				this.Image = image;
			else
				this.Image = images.Images[0];
		}

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// The built-in ImageList holds 16x16 images at 8-bit depth, and Images[i] returns bitmaps
        /// at that size.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.images = new ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            this.SuspendLayout();
            // 
            // images
            // 
            this.images.ColorDepth = ColorDepth.Depth8Bit;
            this.images.ImageSize = new System.Drawing.Size(16, 16);
            this.images.TransparentColor = System.Drawing.Color.Transparent;
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
