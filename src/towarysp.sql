-- Fuel-station products database of the handheld (towarysp.db), applied when the file is new;
-- ListaInwentur fills it from towarysp.txt sent by the PC.
CREATE TABLE towarysp (id INTEGER NOT NULL, ean TEXT NOT NULL, nazwa TEXT NOT NULL DEFAULT '', jm TEXT NOT NULL DEFAULT '', stan DECIMAL NOT NULL DEFAULT 0, cz DECIMAL NOT NULL DEFAULT 0, cs DECIMAL NOT NULL DEFAULT 0, vat INTEGER NOT NULL DEFAULT 0);
