/*
 * Builds a PDF report in three stages: the constructor stamps the current time and loads label
 * texts from a language XML file, the set methods store the values to print, and createPDF lays
 * everything out and writes <fileName>.pdf into the folder given to the constructor. The layout is
 * one single-column outer table with these rows in order: the logo, a two-column table of "label :
 * value" cells, a numbered list of people, and three images. createPDF reads the fields only when
 * it runs, so every value must be set before it is called.
 */
using System;
using System.Collections.Generic;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;

namespace norletro.Classes
{
    /// <summary>
    /// Each createPDF call writes the fields as they stand, so an instance can be refilled and
    /// called again, but the timestamp stays the one taken in the constructor.
    /// </summary>
    class PdfCreator
    {
        //FIELDS
        private String dizin;
        private iTextSharp.text.Image logoJpeg; 
        private String dalisAmiri;
        private String dalisDr;
        private String dalisOperator;
        private String icYardimci;
        private String profilAdi;
        private String dateTime;
        private String tedaviSuresi;
        /// <summary>
        /// Only getUserName is read from each entry; a null list leaves the people table with its
        /// header row alone.
        /// </summary>
        private List<PersonCls> personList;
        private iTextSharp.text.Image graphImage;
        private iTextSharp.text.Image tempGraphImage;
        private iTextSharp.text.Image o2GraphImage;
        private String derinlik;
        private String sathiTerkZamani;
        private String sathaVarisZamani;
        private String dipZamani;

        


        //LANGUAGE FIELDS
        String word_dalisListesi = "";
        /// <summary>
        /// word_dalisListesi and this field go only into document properties; the word_ fields
        /// below become cell labels.
        /// </summary>
        String word_norletroTedaviListesi = "";


        String word_dalisAmiri = "";
        String word_dalisTabibi = "";
        String word_dalisOperatoru = "";
        String word_dalisYardimci = "";
        String word_tarih = "";

        String word_tedaviSuresi = "";

        String word_dipZamani = "";
        String word_sathiTerk = "";
        String word_sathaVaris = "";
        String word_solunumGazi = "";

        String word_derinlik = "";
        String word_dalgicAdi = "";

        String word_profilAdi = "";

        /// <summary>
        /// Relative widths for the people table: 10 to 150 gives the number column 10/160, about 6%
        /// of the table width, and the name column the rest.
        /// </summary>
        float[] columnWidths = { 10f, 150f };


        //CONSTRUCTURE
        public PdfCreator(String dizin)
        {
            // createPDF joins the output file name to dizin with Path.Combine.
            this.dizin = dizin;
            // The timestamp is taken here, so the report shows when the object was built, not when
            // createPDF ran.
            setDate();
            // Labels are loaded once, so a language change made later does not reach this
            // instance.
            setLanguage();
        }



        //METHODS
        private void setLanguage()
        {

            // With folder Settings\Languages\ and language English the path is
            // Settings\Languages\English.xml, resolved against the working directory when the
            // folder is relative.
            string xmlFile = BooUtil.Settings.LanguageFolder + BooUtil.Settings.Language + ".xml";
            Language aLanguage = Language.Load(xmlFile);

            this.word_dalisAmiri = aLanguage.dalis_amiri;
            this.word_dalisTabibi = aLanguage.doktor;
            this.word_dalisOperatoru = aLanguage.operatorr;
            this.word_dalisYardimci = aLanguage.yardimci;
            this.word_profilAdi = aLanguage.profile_name;
            this.word_tarih = aLanguage.tarih;
            this.word_dalisListesi = aLanguage.dalisListesi;
            this.word_norletroTedaviListesi = aLanguage.tedavList;
            // word_tedaviSuresi is filled from the dalisSuresi entry and word_derinlik, below,
            // from the pressure entry, so those labels show the text of those XML entries.
            this.word_tedaviSuresi = aLanguage.dalisSuresi;
            this.word_dipZamani = aLanguage.dipZamani;
            this.word_sathiTerk = aLanguage.sathiTerk;
            this.word_sathaVaris = aLanguage.sathaVaris;
            this.word_solunumGazi = aLanguage.solunumGazi;
            this.word_derinlik = aLanguage.pressure;
            this.word_dalgicAdi = aLanguage.dalgicAdi;
        }


        public void setLogo(iTextSharp.text.Image logoJpeg)
        {
            this.logoJpeg = logoJpeg;
        }

        public void setDalisAmiri(String dalisAmiri)
        {
            this.dalisAmiri = dalisAmiri;
        }

        public void setDalisDr(String dalisDr)
        {
            this.dalisDr = dalisDr;
        }

        public void setTedaviProfil(String profilAdi)
        {
            this.profilAdi = profilAdi;
        }

        public void setTedaviSuresi(String tedaviSuresi)
        {
            this.tedaviSuresi = tedaviSuresi;
        }

        public void setPersonList(List<PersonCls> personList)
        {
            this.personList = personList;
        }

        public void setOperator(String dalisOperator)
        {
            this.dalisOperator = dalisOperator;
        }

        public void setIcYardimci(String icYardimci)
        {
            this.icYardimci = icYardimci;
        }

        public void setGraphImage(iTextSharp.text.Image graphImage)
        {
            this.graphImage = graphImage;
        }

        public void setTempGraphImage(iTextSharp.text.Image tempGraphImage)
        {
            this.tempGraphImage = tempGraphImage;
        }

        public void setO2GraphImage(iTextSharp.text.Image o2GraphImage)
        {
            this.o2GraphImage = o2GraphImage;
        }

        private void setDate()
        {
            // DateTime.ToString without a format uses the current culture's general pattern, so
            // the printed date follows the machine's regional settings.
            this.dateTime = System.DateTime.Now.ToString();
        }

        public void setDeep(String derinlik)
        {
            this.derinlik = derinlik;
        }

        public void setSathiTerk(String sathiTerkZamani)
        {
            this.sathiTerkZamani = sathiTerkZamani;
        }

        public void setSathaVarisZamani(String sathaVarisZamani)
        {
            this.sathaVarisZamani = sathaVarisZamani;
        }

        public void setdipZamani(String dipZamani)
        {
            this.dipZamani = dipZamani;
        }

        public String TurkceKarakter(String text)
        {
            text = text.Replace("İ", "\u0130");
            text = text.Replace("ı", "\u0131");
            text = text.Replace("Ş", "\u015E");
            text = text.Replace("ş", "\u015F");
            text = text.Replace("Ğ", "\u011E");
            text = text.Replace("ğ", "\u011F");
            text = text.Replace("Ö", "\u00D6");
            text = text.Replace("ö", "\u00F6");
            text = text.Replace("ç", "\u00E7");
            text = text.Replace("Ç", "\u00C7");
            text = text.Replace("ü", "\u00FC");
            text = text.Replace("Ü", "\u00DC");

            return text;
        }

        public bool createPDF(String fileName) 
        {
            // IDENTITY_H with embedding writes the glyphs as Unicode, so Turkish letters render
            // without a code page. The font comes from the system fonts folder, and CreateFont
            // throws if arial.ttf is not found there.
            BaseFont baseFontAverageNormal = BaseFont.CreateFont(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "arial.ttf"), BaseFont.IDENTITY_H, true);
            // Both fonts are 10-point bold over the same embedded base font.
            Font fontAverageTimesNormal = new Font(baseFontAverageNormal, 10, Font.BOLD);
            Font fontAverageTimesBold = new Font(baseFontAverageNormal, 10, Font.BOLD);


            Document document = new Document();
            // ".pdf" is appended here, so callers pass the name without an extension: "report"
            // becomes report.pdf inside dizin.
            string usedPdfFileName = fileName + ".pdf";

            String actualFile = System.IO.Path.Combine(this.dizin, usedPdfFileName);

            // FileMode.Create replaces any existing file of the same name; the stream is handed to
            // the writer and is not closed in this method.
            PdfWriter.GetInstance(document, new FileStream(actualFile, FileMode.Create));

            document.Open();

            document.AddCreator("NorleTro");
            document.AddCreationDate();
            document.AddAuthor("Okseatech");
            // word_dalisListesi goes into a custom header property and word_norletroTedaviListesi
            // into the title; both are document properties, not page text.
            document.AddHeader("Okseatech", word_dalisListesi);
            document.AddTitle(word_norletroTedaviListesi);


            //FIRST TABLE
            PdfPTable tableFirst = new PdfPTable(1);

            // The image from setLogo fills the first row of the outer table.
            tableFirst.AddCell(this.logoJpeg);

            // Cells fill left to right, two per row, so the twelve cells below form six rows, e.g.
            // dalisAmiri beside profilAdi, then dalisDr beside the date; adding or removing a
            // single cell moves every later one into the other column.
            PdfPTable table2 = new PdfPTable(2);


            Paragraph paragraphDalisAmiri = new Paragraph(TurkceKarakter(this.word_dalisAmiri + " : " + this.dalisAmiri), fontAverageTimesNormal);
            table2.AddCell(paragraphDalisAmiri);

            Paragraph paragraphProfilName = new Paragraph(TurkceKarakter(this.word_profilAdi + " : " + this.profilAdi), fontAverageTimesNormal);
            table2.AddCell(paragraphProfilName);    

            Paragraph paragraphDalisDr = new Paragraph(TurkceKarakter(this.word_dalisTabibi + " : " + this.dalisDr), fontAverageTimesNormal);
            table2.AddCell(paragraphDalisDr);

            // Only the label goes through TurkceKarakter; the timestamp is appended after it.
            Paragraph paragraphDateTime = new Paragraph(TurkceKarakter(this.word_tarih + " : ") + dateTime, fontAverageTimesNormal);
            table2.AddCell(paragraphDateTime);

            Paragraph paragraphOperator = new Paragraph(TurkceKarakter(this.word_dalisOperatoru + " : " + this.dalisOperator), fontAverageTimesNormal);
            table2.AddCell(paragraphOperator);

            Paragraph paragraphTedaviSuresi = new Paragraph(TurkceKarakter(this.word_tedaviSuresi + " : " + this.tedaviSuresi), fontAverageTimesNormal);
            table2.AddCell(paragraphTedaviSuresi);

            Paragraph paragraphIcYardimci = new Paragraph(TurkceKarakter(this.word_dalisYardimci + " : " + this.icYardimci), fontAverageTimesNormal);
            table2.AddCell(paragraphIcYardimci);

            Paragraph paragraphDipZamani = new Paragraph(TurkceKarakter(this.word_dipZamani + " : " + this.dipZamani), fontAverageTimesNormal);
            table2.AddCell(paragraphDipZamani);

            Paragraph paragraphSathiTerk = new Paragraph(TurkceKarakter(this.word_sathiTerk + " : " + this.sathiTerkZamani), fontAverageTimesNormal);
            table2.AddCell(paragraphSathiTerk);

            Paragraph paragraphSathaVaris = new Paragraph(TurkceKarakter(this.word_sathaVaris + " : " + this.sathaVarisZamani), fontAverageTimesNormal); 
            table2.AddCell(paragraphSathaVaris);

            // This cell has a label and no value after the colon; it sits beside paragraphDeep in
            // the last row.
            Paragraph paragraphSolunumGazi = new Paragraph(TurkceKarakter(this.word_solunumGazi + " : "), fontAverageTimesNormal);
            Paragraph paragraphDeep = new Paragraph(TurkceKarakter(this.word_derinlik + " : " + derinlik), fontAverageTimesNormal);

            table2.AddCell(paragraphSolunumGazi);
            table2.AddCell(paragraphDeep);

            // Nesting table2 as a cell makes it span the full width of the outer row.
            tableFirst.AddCell(table2);
                 
            

            //SECOND TABLE
            PdfPTable tableSecond = new PdfPTable(2);

            tableSecond.SetWidths(columnWidths);

            // The "#" header and the number cells use the table's default font, not the embedded
            // one.
            tableSecond.AddCell("#");

            Paragraph paragraphDalgicAdi = new Paragraph(TurkceKarakter(this.word_dalgicAdi), fontAverageTimesNormal);
            tableSecond.AddCell(paragraphDalgicAdi);
          
            // Numbering starts at 1, because no is incremented before it is printed.
            int no = 0;
            if(personList != null) 
            {
                // Each person adds two cells, number then name, which keeps the two-column rows
                // aligned; a getUserName of null makes TurkceKarakter throw out of createPDF.
                foreach (PersonCls item in personList)
                {
                    no++;
                    tableSecond.AddCell(no.ToString());
                    // User names take the report font too, which has the Turkish letters.
                    tableSecond.AddCell(new Paragraph(TurkceKarakter(item.getUserName()), fontAverageTimesNormal));
                }
            }
                      
            // With a null personList this table holds just its header row.
            tableFirst.AddCell(tableSecond);

            // The three images follow in a fixed order, one row each: graphImage, tempGraphImage,
            // then o2GraphImage.
            tableFirst.AddCell(this.graphImage);
            tableFirst.AddCell(this.tempGraphImage);
            tableFirst.AddCell(this.o2GraphImage);

            document.Add(tableFirst);
            // Close finishes the PDF; the content is not complete in the file until it runs.
            document.Close();

            // true is the only value returned; any failure comes out as an exception instead, e.g.
            // from the FileStream when dizin does not exist.
            return true;
        }
    }
}
