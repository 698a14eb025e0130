-- The tables of the back end: one per entity class, named like it in lower case; the columns are
-- its members, the columns its filters read and the keys the data layer needs.
CREATE DATABASE IF NOT EXISTS backend;
USE backend;

CREATE TABLE zast (
    zast_key_zast INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    zast_ean VARCHAR(255),
    zast_bild_name VARCHAR(255),
    zast_lief_gln VARCHAR(255),
    zast_herst_gln VARCHAR(255),
    zast_manueller_artikel TINYINT(1) NOT NULL DEFAULT 0,
    zast_lief_bestellnr VARCHAR(255),
    zast_lief_ausfuehrung VARCHAR(255),
    zast_herst_bestellnr VARCHAR(255),
    zast_herst_ausfuehrung VARCHAR(255),
    zast_eigenschaften TEXT,
    zast_katalognr VARCHAR(255),
    zast_katalogbez VARCHAR(255),
    zast_katalogsaison VARCHAR(255),
    zast_eas VARCHAR(255),
    zast_fedas VARCHAR(255),
    zast_bestellbar_von VARCHAR(255),
    zast_bestellbar_bis VARCHAR(255),
    zast_lieferbar_von VARCHAR(255),
    zast_lieferbar_bis VARCHAR(255),
    zast_lieferterminperiode VARCHAR(255),
    zast_ek_brutto DECIMAL(12,4),
    zast_vk_soll DECIMAL(12,4),
    zast_preisspruenge DECIMAL(12,4),
    zast_mbm INT NOT NULL DEFAULT 0,
    zast_vpe INT NOT NULL DEFAULT 0,
    zast_sortiment INT,
    zast_modell VARCHAR(255),
    zast_herst_kurzbez VARCHAR(255),
    zast_lief_kurzbez VARCHAR(255),
    zast_key_wkat INT NOT NULL DEFAULT 0,
    zast_key_waka INT NOT NULL DEFAULT 0,
    zast_key_wart INT NOT NULL DEFAULT 0,
    zast_land VARCHAR(255),
    zast_Marke VARCHAR(255),
    zast_selviro_artnr VARCHAR(255),
    zast_bestellbar_von_date DATETIME,
    zast_bestellbar_bis_date DATETIME,
    zast_lieferbar_von_date DATETIME,
    zast_lieferbar_bis_date DATETIME,
    zast_wkat_editdat DATETIME,
    zast_ek_set_nr VARCHAR(255),
    zast_lief_bestellnr_bereinigt VARCHAR(255),
    zast_herst_bestellnr_bereinigt VARCHAR(255),
    zast_nos_faehig TINYINT(1) NOT NULL DEFAULT 0,
    zast_ecc TINYINT(1) NOT NULL DEFAULT 0,
    zast_IstObdemex TINYINT(1) NOT NULL DEFAULT 0,
    zast_herkunft INT NOT NULL DEFAULT 0,
    zast_ist_Verbandskatalog TINYINT(1) NOT NULL DEFAULT 0
);

CREATE TABLE wknd (
    wknd_iln VARCHAR(255),
    wknd_nr VARCHAR(255),
    wknd_mitg VARCHAR(255),
    wknd_land VARCHAR(255),
    wknd_darf TINYINT(1) NOT NULL DEFAULT 0,
    wknd_ecc TINYINT(1) NOT NULL DEFAULT 0,
    wknd_IstSabu TINYINT(1) NOT NULL DEFAULT 0,
    wknd_Bte TINYINT(1) NOT NULL DEFAULT 0
);

CREATE TABLE wkli (
    wkli_kund_gln VARCHAR(255),
    wkli_lief_gln VARCHAR(255)
);

CREATE TABLE wlie (
    wlie_key_wlie INT NOT NULL DEFAULT 0,
    wlie_gln VARCHAR(255),
    wlie_kurz VARCHAR(255),
    wlie_name1 VARCHAR(255),
    wlie_name2 VARCHAR(255),
    wlie_org_liefnr INT NOT NULL DEFAULT 0,
    wlie_strasse VARCHAR(255),
    wlie_hausnr VARCHAR(255),
    wlie_plz VARCHAR(255),
    wlie_ort VARCHAR(255),
    wlie_land VARCHAR(255),
    wlie_sprache VARCHAR(255),
    wlie_telefon VARCHAR(255),
    wlie_fax VARCHAR(255),
    wlie_web VARCHAR(255),
    wlie_ustid VARCHAR(255),
    wlie_waehrung VARCHAR(255),
    PRIMARY KEY (wlie_key_wlie)
);

CREATE TABLE waka (
    waka_key_wkat INT NOT NULL DEFAULT 0,
    waka_key_waka INT NOT NULL DEFAULT 0,
    waka_key_wart INT NOT NULL DEFAULT 0,
    waka_artnr VARCHAR(255),
    waka_bez VARCHAR(255),
    waka_bildname VARCHAR(255),
    waka_farbe VARCHAR(255),
    waka_farb_bez VARCHAR(255),
    waka_material VARCHAR(255),
    waka_material_bez VARCHAR(255),
    waka_vpe1 INT NOT NULL DEFAULT 0,
    waka_vpe2 INT NOT NULL DEFAULT 0,
    waka_vpe3 INT NOT NULL DEFAULT 0,
    waka_vpe4 INT NOT NULL DEFAULT 0,
    waka_vpe5 INT NOT NULL DEFAULT 0,
    waka_vpe6 INT NOT NULL DEFAULT 0,
    waka_mindestbestellmenge INT NOT NULL DEFAULT 0,
    waka_nos_faehig TINYINT(1) NOT NULL DEFAULT 0,
    waka_displayartikel TINYINT(1) NOT NULL DEFAULT 0,
    waka_bestellbar_bis DATETIME,
    waka_saison_jahr INT,
    waka_saison_parameter INT NOT NULL DEFAULT 0,
    waka_display_key_waka INT,
    PRIMARY KEY (waka_key_wkat, waka_key_waka)
);

CREATE TABLE wkat (
    wkat_key_wkat INT NOT NULL DEFAULT 0,
    wkat_gln VARCHAR(255),
    wkat_katalognr VARCHAR(255),
    wkat_katalogbez VARCHAR(255),
    PRIMARY KEY (wkat_key_wkat)
);

CREATE TABLE wagr (
    wagr_key_wart INT NOT NULL DEFAULT 0,
    wagr_ean VARCHAR(255),
    wagr_groesse VARCHAR(255),
    wagr_groesse_fedas VARCHAR(255),
    wagr_pos_ref INT
);

CREATE TABLE wkpr (
    wkpr_key_wkat INT NOT NULL DEFAULT 0,
    wkpr_key_waka INT NOT NULL DEFAULT 0,
    wkpr_ean VARCHAR(255),
    wkpr_ek_brutto DECIMAL(12,4),
    wkpr_ek_waer VARCHAR(255),
    wkpr_vk_soll DECIMAL(12,4),
    wkpr_vk_waer VARCHAR(255),
    wkpr_mwst_kz INT NOT NULL DEFAULT 0,
    wkpr_mwst_proz DECIMAL(12,4)
);

CREATE TABLE wart (
    wart_key_wart INT NOT NULL DEFAULT 0,
    wart_gln VARCHAR(255),
    wart_artnr VARCHAR(255),
    wart_bildname VARCHAR(255),
    wart_farbe VARCHAR(255),
    wart_eas_farbe VARCHAR(255),
    wart_marke VARCHAR(255),
    wart_weite VARCHAR(255),
    wart_modell VARCHAR(255),
    wart_gg VARCHAR(255),
    wart_gg_fedas VARCHAR(255),
    wart_wgru_eas VARCHAR(255),
    wart_wgru_fedas VARCHAR(255),
    wart_manueller_artikel TINYINT(1) NOT NULL DEFAULT 0,
    wart_selviro_artnr VARCHAR(255),
    wart_vedes_artnr VARCHAR(255),
    wart_wgru_vedes VARCHAR(255),
    wart_wgru_vedes_bez VARCHAR(255),
    wart_sortimentskennzeichen VARCHAR(255),
    wart_konditionsgruppe VARCHAR(255),
    wart_laenge DECIMAL(12,4) NOT NULL DEFAULT 0,
    wart_breite DECIMAL(12,4) NOT NULL DEFAULT 0,
    wart_hoehe DECIMAL(12,4) NOT NULL DEFAULT 0,
    wart_nettogewicht DECIMAL(12,4) NOT NULL DEFAULT 0,
    wart_sortiert TINYINT(1),
    wart_vertriebsstatus VARCHAR(255),
    wart_land VARCHAR(255),
    wart_zugriffe INT NOT NULL DEFAULT 0,
    wart_letzter_zugriff DATETIME,
    PRIMARY KEY (wart_key_wart)
);

CREATE TABLE wksk (
    wksk_key_wksk INT NOT NULL DEFAULT 0,
    wksk_key_wkat INT NOT NULL DEFAULT 0,
    wksk_key_waka INT NOT NULL DEFAULT 0,
    wksk_key_wart INT NOT NULL DEFAULT 0,
    wksk_ean VARCHAR(255),
    wksk_gesamtmenge DECIMAL(12,4) NOT NULL DEFAULT 0,
    wksk_ek_brutto_gesamt DECIMAL(12,4),
    PRIMARY KEY (wksk_key_wksk)
);

CREATE TABLE wksp (
    wksp_key_wksk INT NOT NULL DEFAULT 0,
    wksp_key_wart INT NOT NULL DEFAULT 0,
    wksp_ean VARCHAR(255),
    wksp_menge INT NOT NULL DEFAULT 0,
    wksp_ek_brutto DECIMAL(12,4)
);

CREATE TABLE warm (
    warm_key_wart INT NOT NULL DEFAULT 0,
    warm_absatz VARCHAR(255),
    warm_branche VARCHAR(255),
    warm_erlebnis VARCHAR(255),
    warm_form VARCHAR(255),
    warm_futter VARCHAR(255),
    warm_lagerplatz VARCHAR(255),
    warm_sohle VARCHAR(255),
    warm_memo TEXT
);

CREATE TABLE wgrp (
    wgrp_gln VARCHAR(255),
    wgrp_bez VARCHAR(255),
    wgrp_exakte_eigenschaften TEXT,
    wgrp_gln_kunde VARCHAR(255)
);

CREATE TABLE waob (
    waob_selviro_artnr VARCHAR(255),
    waob_text TEXT
);

CREATE TABLE wesk (
    wesk_gln_filiale VARCHAR(255),
    wesk_gln_lieferant VARCHAR(255),
    wesk_ekset VARCHAR(255)
);

CREATE TABLE wopt (
    wopt_nummer INT NOT NULL DEFAULT 0,
    wopt_user VARCHAR(255),
    wopt_wert VARCHAR(255)
);

CREATE TABLE sfia (
    sfia_key_sfia INT NOT NULL DEFAULT 0,
    sfia_ean VARCHAR(255),
    sfia_editdat DATETIME,
    PRIMARY KEY (sfia_key_sfia)
);

CREATE TABLE prik (
    prik_key_prik INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    prik_katalognr VARCHAR(255),
    prik_format VARCHAR(255),
    prik_dateiname VARCHAR(255),
    prik_ersteller VARCHAR(255),
    prik_empfaenger VARCHAR(255),
    prik_erstelldatum DATETIME,
    prik_nachrichtentyp VARCHAR(255),
    prik_nachrichtenid VARCHAR(255),
    prik_nachrichtencode VARCHAR(255),
    prik_version VARCHAR(255),
    prik_anlagedatum DATETIME,
    prik_editor INT NOT NULL DEFAULT 0,
    prik_editdat DATETIME,
    prik_status INT NOT NULL DEFAULT 0,
    prik_status_verarbeitung INT NOT NULL DEFAULT 0,
    prik_gln_kunde VARCHAR(255),
    prik_gln_lieferant VARCHAR(255),
    prik_verfuegbar_von DATETIME,
    prik_verfuegbar_bis DATETIME,
    prik_gueltig_von DATETIME,
    prik_gueltig_bis DATETIME,
    prik_manuelle_artikel TINYINT(1) NOT NULL DEFAULT 0,
    prik_verkaufsland VARCHAR(255)
);

CREATE TABLE prip (
    prip_key_prip INT NOT NULL DEFAULT 0,
    prip_vk_soll DECIMAL(12,4) NOT NULL DEFAULT 0,
    prip_vk_waer VARCHAR(255),
    prip_ek_brutto DECIMAL(12,4) NOT NULL DEFAULT 0,
    prip_ek_waer VARCHAR(255),
    prip_ean VARCHAR(255),
    prip_fedas_groesse VARCHAR(255),
    prip_lief_groesse VARCHAR(255),
    prip_beschreibung VARCHAR(255),
    prip_bestelleinheit TINYINT(1) NOT NULL DEFAULT 0,
    prip_nachlieferung TINYINT(1) NOT NULL DEFAULT 0,
    prip_nos_aktiv TINYINT(1) NOT NULL DEFAULT 0,
    prip_bildname VARCHAR(255),
    prip_fakturiereinheit TINYINT(1) NOT NULL DEFAULT 0,
    prip_mindestbestellmenge INT NOT NULL DEFAULT 0,
    prip_vpe1 INT NOT NULL DEFAULT 0,
    prip_vpe2 INT NOT NULL DEFAULT 0,
    prip_vpe3 INT NOT NULL DEFAULT 0,
    prip_vpe4 INT NOT NULL DEFAULT 0,
    prip_vpe5 INT NOT NULL DEFAULT 0,
    prip_anlagedatum DATETIME,
    prip_aktion VARCHAR(255),
    prip_artikelname VARCHAR(255),
    prip_fedas_gg VARCHAR(255),
    prip_gln_hersteller VARCHAR(255),
    prip_herst_artnr VARCHAR(255),
    prip_lief_artnr VARCHAR(255),
    prip_lief_farbe VARCHAR(255),
    prip_lief_farbe_bez VARCHAR(255),
    prip_eas_farbe VARCHAR(255),
    prip_lief_gg VARCHAR(255),
    prip_material_id VARCHAR(255),
    prip_lief_material VARCHAR(255),
    prip_lief_weite VARCHAR(255),
    prip_marke VARCHAR(255),
    prip_mwst_proz DECIMAL(12,4) NOT NULL DEFAULT 0,
    prip_saison_jahr SMALLINT NOT NULL DEFAULT 0,
    prip_saison_parameter VARCHAR(255),
    prip_wgru_eas VARCHAR(255),
    prip_wgru_fedas VARCHAR(255),
    prip_lieferbar_von DATETIME,
    prip_lieferbar_bis DATETIME,
    prip_bestellbar_von DATETIME,
    prip_bestellbar_bis DATETIME,
    prip_ursprungsland VARCHAR(255),
    prip_key_prik INT NOT NULL,
    PRIMARY KEY (prip_key_prik, prip_key_prip)
);

CREATE TABLE prim (
    prim_key_prip INT NOT NULL DEFAULT 0,
    prim_absatz VARCHAR(255),
    prim_branche VARCHAR(255),
    prim_erlebnis VARCHAR(255),
    prim_form VARCHAR(255),
    prim_futter VARCHAR(255),
    prim_lagerplatz VARCHAR(255),
    prim_memo VARCHAR(255),
    prim_sohle VARCHAR(255),
    prim_key_prik INT NOT NULL
);

CREATE TABLE stkzean (
    Ean VARCHAR(255),
    Sortimentskennzeichen VARCHAR(255),
    Geaendert DATETIME
);
