-- Weekly sales periods database the store PC sends to the handheld (weeks_kolektor.db).
CREATE TABLE pliki (id INTEGER PRIMARY KEY, okres_start DATETIME NOT NULL, okres_end DATETIME NOT NULL);
CREATE TABLE pozycje_okresy (IdPlik INTEGER NOT NULL, ean INTEGER NOT NULL, itm8 INTEGER NOT NULL DEFAULT 0, ilosc DECIMAL NOT NULL DEFAULT 0, cena DECIMAL NOT NULL DEFAULT 0);
